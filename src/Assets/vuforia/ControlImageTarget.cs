/*
 * Drives one tracked card's model. StartInit sorts the children of "audio" and "particle" by name
 * into per-group, per-stage arrays and counts the animation clips; it must run before the other
 * calls, because MainGob and the arrays are set there. OnTrackingFound starts stage 0 audio,
 * animation and particles, and OnTrackingLost stops them. While the card is found, Update reads
 * input: a short tap on the model's collider plays the current "hd" stage through TouchDispose, a
 * held press rotates the model, and a two-finger pinch changes the shared scale. When an "hd" clip
 * ends, Update moves both stage indices forward and loops the matching "dj" clip, audio and
 * particles.
 */
using UnityEngine; 
using System.Collections.Generic;
using System;

public class ControlImageTarget : MonoBehaviour,ControlImageTargetIn {

	/// <summary>
	/// Child named "&lt;object name&gt;_prefab". It holds the Animation and collider that all
	/// playback and tap tests use.
	/// </summary>
	private GameObject MainGob=null;
	private GameObject MainPar=null;
	private GameObject MainAdu=null;
	private float doubleTouchDownDis;
	private int AnimationType=0;
	/// <summary>
	/// Clip name prefixes. Clips are looked up as prefix, space and stage number, for example "hd
	/// 2".
	/// </summary>
	string[] Animations={"cc","dj","hd"};
	/// <summary>
	/// Particle systems per group, indexed by stage 0 to 5. They stay null when there is no
	/// "particle" child, and the later null checks rely on that.
	/// </summary>
	public List<ParticleSystem>[] pshd=null;
	public List<ParticleSystem>[] pscc=null;
	public List<ParticleSystem>[] psdj=null;
	public List<ParticleSystem>[] psdjd=null;
	/// <summary>
	/// Highest stage index in an unbroken run of clips from 0, or -1 when there is none. For
	/// example, clips "hd 0" and "hd 1" give 1.
	/// </summary>
	private int Clipcc=-1;
	private int Clipdj=-1;
	private int Cliphd=-1;
	/// <summary>
	/// SceneDjIndex and SceneHdIndex move forward together and reset to 0 together.
	/// </summary>
	private int SceneDjIndex=0;
	private int SceneHdIndex=0;
	private bool isTestAniHd=false;
	private bool isTestAniCc=false;
	private int ClipAniHdIndex=0;
	/// <summary>
	/// Six slots per group. A child name with a stage above 5 throws inside StartInit.
	/// </summary>
	private AudioSource[] ashd=new AudioSource[6];
	private AudioSource[] ascc=new AudioSource[6];
	private AudioSource[] asdj=new AudioSource[6];
	private AudioSource[] asdjd=new AudioSource[6];
	private AudioSource asen=null;
	private AudioSource ascn=null;
	private string Cname=String.Empty;
	private bool isFound=false;
	private bool Init=false;
	
	/// <summary>
	/// Start sizes and speeds, recorded depth-first by InitPar. ControllPar reads them back through
	/// parCtlindex, so both walks must visit the systems in the same order.
	/// </summary>
	public List<float> psSpeed=new List<float>();
	public List<float> psSize=new List<float>();
	
	private bool isDoubleTouch=false;
	private int parCtlindex=0;
	
	/// <summary>
	/// Set when the 0.3 s hold timer fires. Once it is true, the release ends a drag instead of
	/// counting as a tap.
	/// </summary>
	private bool HdTimeOut=false;
	
	private bool TouchDown=false;
	private float TouchDownPos=0.0f;
	private float LastTouchDownPos=0.0f;
	/// <summary>
	/// True when the current touch began over a GUI area, so its end is ignored.
	/// </summary>
	private bool isCanalEvent=false;

	void Awake(){
	}

	public void StartInit(){
		Cname=this.gameObject.name;
		try{
			// A missing "_prefab" child throws here, the catch below handles it, and Init stays
			// false.
			MainGob=transform.FindChild(Cname+"_prefab").gameObject;
			Transform tempTran=transform.FindChild("particle");
			if(tempTran){
				MainPar=tempTran.gameObject;
			}
			tempTran=null;
			tempTran=transform.FindChild("audio");
			if(tempTran){
				MainAdu=tempTran.gameObject;
				for(int i=0;i<MainAdu.transform.childCount;i++){
					GameObject tempGob=MainAdu.transform.GetChild(i).gameObject;
					string tempStr=tempGob.name;
					// Among names of two characters or fewer, only "cn" and "en" are used. Longer
					// names must read "<group> <index>". A name with no space or with a
					// non-integer index throws and aborts the rest of StartInit.
					if(tempStr.Length<=2){
						if(tempStr.Equals("cn")){
							ascn=tempGob.audio;
						}else if(tempStr.Equals("en")){
							asen=tempGob.audio;
						}
					}else{
						string[] tstr=tempStr.Split(' ');
						int order=System.Convert.ToInt32(tstr[1]);
						switch(tstr[0]){
						case "cc":
							ascc[order]=tempGob.audio;
							break;
						case "dj":
							asdj[order]=tempGob.audio;
							break;
						case "hd":
							ashd[order]=tempGob.audio;
							break;
						case "djd":
							asdjd[order]=tempGob.audio;
							break;
						}
					}
				}
				
			}
			// The lists exist only when a "particle" child exists.
			if(MainPar){
				 pshd=new List<ParticleSystem>[6];
				 pscc=new List<ParticleSystem>[6];
				 psdj=new List<ParticleSystem>[6];
				 psdjd=new List<ParticleSystem>[6];
				for(int i=0;i<pscc.Length;i++){
					pscc[i]=new List<ParticleSystem>();
				}
				for(int i=0;i<psdj.Length;i++){
					psdj[i]=new List<ParticleSystem>();
				}
				for(int i=0;i<pshd.Length;i++){
					pshd[i]=new List<ParticleSystem>();
				}
				for(int i=0;i<psdjd.Length;i++){
					psdjd[i]=new List<ParticleSystem>();
				}
				int order=0;
				for(int i=0;i<MainPar.transform.childCount;i++){
					GameObject tempGob=MainPar.transform.GetChild(i).gameObject;
					string objName=tempGob.name;
					// A child named "find" starts a recursive search of the prefab's hierarchy, so
					// particle systems inside the model are collected as well.
					if(objName=="find"){
						FindParticleForMoved(MainGob);
					}else{
						string[] temp=objName.Split(' ');
						
						order=System.Convert.ToInt32(temp[1]);
						switch(temp[0]){
						case "cc":
							pscc[order].Add(tempGob.particleSystem);
							break;
						case "dj":
							psdj[order].Add(tempGob.particleSystem);
							break;
						case "hd":
							pshd[order].Add(tempGob.particleSystem);
							break;
						case "djd":
							psdjd[order].Add(tempGob.particleSystem);
							break;
						}
					}
				}
				// Runs after every list is filled, so that psSize and psSpeed hold a baseline for
				// each system.
				InitControllParticle();
			}
			
			if(MainGob.animation!=null){
			 	MainGob.animation.Stop();
				// Counting stops at the first missing index. For example, "cc 0", "cc 1" and "cc
				// 3" give Clipcc=1. The hd loop is bounded by ashd.Length, which is 6.
				for(int i=0;i<8;i++){
					if(null!=(MainGob.animation.GetClip(Animations[0]+" "+i))){
						Clipcc=i;
					}else{
						break;
					}
				}
				for(int i=0;i<8;i++){
					if(null!=(MainGob.animation.GetClip(Animations[1]+" "+i))){
						Clipdj=i;
					}else{
						break;
					}
				}
				for(int i=0;i<ashd.Length;i++){
					if(null!=(MainGob.animation.GetClip(Animations[2]+" "+i))){
						Cliphd=i;
					}else{
						break;
					}
				}
			}
			
			SceneDjIndex=0;
			SceneHdIndex=0;
			Init=true;
		}catch(Exception ex){
			// The message is appended to a shared debug string and logged. Fields assigned before
			// the throw keep their values.
			ControlGloble.DebugMessage=ControlGloble.DebugMessage+"\r\n Cname: "+ex.Message;
			Debug.Log("++++++++++++++++++"+Cname+": "+ex.Message);
		}
	}
	
	/// <summary>
	/// Stops every source in the cc, dj and hd groups, and in djd only when isall is true.
	/// </summary>
	void ControlAllAudio(bool play,bool isall){
		for(int i=0;i<ashd.Length;i++){
			if(ashd[i])
			ashd[i].Stop();
		}
		for(int i=0;i<asdj.Length;i++){
			if(asdj[i])
			asdj[i].Stop();
		}
		for(int i=0;i<ascc.Length;i++){
			if(ascc[i])
			ascc[i].Stop();
		}
		if(isall){
			for(int i=0;i<asdjd.Length;i++){
				if(asdjd[i])
				asdjd[i].Stop();
			}
		}
	}
	
	/// <summary>
	/// Sets the volume of all four groups: 0 when soundEffectType is 1, 1 when it is 0. The cn and
	/// en sources are left alone.
	/// </summary>
	void ControlAllAudio(float volume){
		for(int i=0;i<ashd.Length;i++){
			if(ashd[i])
			ashd[i].volume=volume;
		}
		for(int i=0;i<asdj.Length;i++){
			if(asdj[i])
			asdj[i].volume=volume;
		}
		for(int i=0;i<ascc.Length;i++){
			if(ascc[i])
			ascc[i].volume=volume;
		}
		for(int i=0;i<asdjd.Length;i++){
			if(asdjd[i])
			asdjd[i].volume=volume;
		}
	}
	
	/// <summary>
	/// Acts only when play is false. It stops all clips, then poses the model at the start of "dj
	/// 0" and "cc 0".
	/// </summary>
	void ControlAllAnimations(bool play){
		
		if(MainGob.animation==null){
			return;
		}
		if(!play){
			MainGob.animation.wrapMode=WrapMode.ClampForever;
			if(MainGob.animation.GetClipCount()>0){
				MainGob.animation.Stop();
			}
			
			if(MainGob.animation.GetClip("dj 0")){	
				MainGob.animation["dj 0"].time=0f;
				MainGob.animation["dj 0"].enabled=true;
					
				// Sample applies the enabled state at time 0 at once. Disabling the clip
				// afterwards keeps the pose without the clip running.
				MainGob.animation.Sample();
				MainGob.animation["dj 0"].enabled=false;		
			}
			if(MainGob.animation.GetClip("cc 0")){	
				MainGob.animation["cc 0"].time=0f;
				MainGob.animation["cc 0"].enabled=true;
					
				MainGob.animation.Sample();
				MainGob.animation["cc 0"].enabled=false;		
			}
		}
	}

	/// <summary>
	/// Recursion stops at an object that has a particle system. Its children are walked later by
	/// InitPar and ControllPar. Such objects must be named "&lt;group&gt; &lt;index&gt;".
	/// </summary>
	void FindParticleForMoved(GameObject obj){
		int index=obj.transform.GetChildCount();
		for(int i=0;i<index;i++){
		  GameObject childObj=obj.transform.GetChild(i).gameObject;	
		  if(childObj.particleSystem){
			string tempStr=childObj.name;
			string[] tstr=tempStr.Split(' ');
			int order=System.Convert.ToInt32(tstr[1]);
		    switch(tstr[0]){
				case "cc":
					pscc[order].Add(childObj.particleSystem);
					break;
				case "dj":
					psdj[order].Add(childObj.particleSystem);
					break;
				case "hd":
					pshd[order].Add(childObj.particleSystem);
					break;
				case "djd":
					psdjd[order].Add(childObj.particleSystem);
					break;
		    }
		  }else{
			FindParticleForMoved(childObj);
		  }
		}
	}
	
	/// <summary>
	/// cc and hd systems are set to not loop; dj and djd systems are set to loop.
	/// </summary>
	void InitControllParticle(){
		for(int i=0;i<pscc.Length;i++){
			for(int j=0;j<pscc[i].Count;j++){
				InitPar(pscc[i][j],psSize,psSpeed,false);
			}
		}
		for(int i=0;i<psdj.Length;i++){
			for(int j=0;j<psdj[i].Count;j++){
				InitPar(psdj[i][j],psSize,psSpeed,true);
			}
		}
		for(int i=0;i<pshd.Length;i++){
			for(int j=0;j<pshd[i].Count;j++){
				InitPar(pshd[i][j],psSize,psSpeed,false);
			}
		}
		for(int i=0;i<psdjd.Length;i++){
			for(int j=0;j<psdjd[i].Count;j++){
				InitPar(psdjd[i][j],psSize,psSpeed,true);
			}
		}
	}

	/// <summary>
	/// Resets parCtlindex so the walk starts at the first baseline entry. Values are always
	/// computed from the stored baseline, so calling this every frame does not compound. For
	/// example, a baseline size of 0.5 with offer 2 gives startSize 1.0.
	/// </summary>
	void ScaleParticle(float offer){
		parCtlindex=0;
		if(pscc!=null&&psdj!=null){
			List<ParticleSystem> tempParticlesys;
			for(int i=0;i<pscc.Length;i++){
				tempParticlesys=pscc[i];
				for(int j=0;j<tempParticlesys.Count;j++){
					ControllPar(tempParticlesys[j],offer,psSize,psSpeed);
				}
			}
			for(int i=0;i<psdj.Length;i++){
				tempParticlesys=psdj[i];
				for(int j=0;j<tempParticlesys.Count;j++){
					ControllPar(tempParticlesys[j],offer,psSize,psSpeed);
				}
			}
			for(int i=0;i<pshd.Length;i++){
				tempParticlesys=pshd[i];
				for(int j=0;j<tempParticlesys.Count;j++){
					ControllPar(tempParticlesys[j],offer,psSize,psSpeed);
				}
			}
			for(int i=0;i<psdjd.Length;i++){
				tempParticlesys=psdjd[i];
				for(int j=0;j<tempParticlesys.Count;j++){
					ControllPar(tempParticlesys[j],offer,psSize,psSpeed);
				}
			}
		}
	}
	
	/// <summary>
	/// Sets loop and plays or stops every system, including its child systems, in cc, dj and hd,
	/// and in djd only when isall is true.
	/// </summary>
	void ControlParticle(bool play,bool loop,bool isall){
		if(pscc!=null&&psdj!=null){
			List<ParticleSystem> tempParticlesys;
			for(int i=0;i<pscc.Length;i++){
			tempParticlesys=pscc[i];
			  for(int j=0;j<tempParticlesys.Count;j++){
				tempParticlesys[j].loop=loop;
				if(play){
					tempParticlesys[j].Play(true);
				}else{
					tempParticlesys[j].Stop(true);
				}
			  }
			}
			for(int i=0;i<psdj.Length;i++){
			tempParticlesys=psdj[i];
			  for(int j=0;j<tempParticlesys.Count;j++){
				tempParticlesys[j].loop=loop;
				if(play){
					tempParticlesys[j].Play(true);
				}else{
					tempParticlesys[j].Stop(true);
				}
			  }
			}
			for(int i=0;i<pshd.Length;i++){
			tempParticlesys=pshd[i];
			  for(int j=0;j<tempParticlesys.Count;j++){
				tempParticlesys[j].loop=loop;
				if(play){
					tempParticlesys[j].Play(true);
				}else{
					tempParticlesys[j].Stop(true);
				}
			  }
			}
			if(isall)
			for(int i=0;i<psdjd.Length;i++){
			tempParticlesys=psdjd[i];
			  for(int j=0;j<tempParticlesys.Count;j++){
				tempParticlesys[j].loop=loop;
				if(play){
					tempParticlesys[j].Play(true);
				}else{
					tempParticlesys[j].Stop(true);
				}
			  }
			}
		}
	}
	
	/// <summary>
	/// Records this system's start values, then recurses into direct children that have a particle
	/// system. A child without one is skipped together with its descendants.
	/// </summary>
	void InitPar(ParticleSystem ps,List<float> size,List<float> speed,bool loop){
		size.Add(ps.startSize);
		speed.Add(ps.startSpeed);
		ps.loop=loop;
		int tindex=ps.transform.GetChildCount();
		if(tindex>0){
			for(int i=0;i<tindex;i++){
				ParticleSystem tempps=ps.transform.GetChild(i).gameObject.particleSystem;
				if(!tempps) continue;
				InitPar(tempps,size,speed,loop);
			}	
		}
	}
	
	/// <summary>
	/// Uses one baseline entry per system, in the order InitPar recorded them.
	/// </summary>
	void ControllPar(ParticleSystem ps,float offer,List<float> size,List<float> speed){
		ps.startSize=size[parCtlindex]*offer;
		ps.startSpeed=speed[parCtlindex]*offer;
		parCtlindex++;
		int tindex=ps.transform.GetChildCount();
		if(tindex>0){
			for(int i=0;i<tindex;i++){
				ParticleSystem tempps=ps.transform.GetChild(i).gameObject.particleSystem;
				if(!tempps) continue;
				ControllPar(tempps,offer,size,speed);
			}	
		}
	}
	
	/// <summary>
	/// Applies play and loop to the descendants of ps but not to ps itself.
	/// </summary>
	void ControllPar(ParticleSystem ps,bool play,bool loop){
		int tindex=ps.transform.GetChildCount();
		if(tindex>0){
			for(int i=0;i<tindex;i++){
				ParticleSystem tempps=ps.transform.GetChild(i).gameObject.particleSystem;
				if(!tempps) continue;
				tempps.loop=loop;
				if(play){
					tempps.Play(true);
				}else{
					tempps.Stop(true);
				}
				ControllPar(tempps,play,loop);
			}	
		}
	}

	public void OnTrackingFound(){
		isFound=true;
		ControlGloble.IsFound=true;
		// The copy lets Update notice later changes to the setting.
		ControlGloble.soundEffectTypeTemp=ControlGloble.soundEffectType;
	    if(ControlGloble.soundEffectTypeTemp==1){
			ControlAllAudio(0.0f);
		}else if(ControlGloble.soundEffectTypeTemp==0){
			ControlAllAudio(1.0f);
		}
		// Applies the current scale to both the particles and the transform at once.
		ScaleParticle(ControlGloble.gobScale);
		transform.localScale=new Vector3(ControlGloble.gobScale,ControlGloble.gobScale,ControlGloble.gobScale);
		SceneDjIndex=0;
		SceneHdIndex=0;
		isTestAniHd=false;
		// When CwordsType is 1 the object name is used, with "fish2" shown as "fish". When it is 0
		// the name is looked up in CardName.
		if(ControlGloble.CwordsType==1){
			if(Cname.Equals("fish2")){
					ControlGloble.Cwords="fish";
				  }else{	
					ControlGloble.Cwords=Cname;
				  }
		}
		if(ControlGloble.CwordsType==0){
			ControlGloble.Cwords=ControlGloble.CardName[Cname];
		}
		ControlGloble.CwordsTypeTemp=ControlGloble.CwordsType;
		// soundType 0 plays cn, 1 plays en, and 2 plays neither.
		if(ControlGloble.soundType!=2){
			if(ControlGloble.soundType==0){
				if(ascn){
					ascn.Play();
				}
			}else if(ControlGloble.soundType==1){
				if(asen){
					asen.Play();
				}
			}
		}
		
		// If stage 0 cc audio exists, it plays once, and Update starts the looping dj and djd
		// audio after the cc clip ends. Otherwise dj and djd start looping right away.
		if(ascc[0]){
			ascc[0].loop=false;
			ascc[0].Play();
		}else{
			if(asdj[0]){
				asdj[0].loop=true;
				asdj[0].Play();
			}
			if(asdjd[0]){
				asdjd[0].loop=true;
				asdjd[0].Play();
			}
		}
		// The animation follows the same choice. "cc 0" plays once and sets isTestAniCc, so Update
		// can switch to a looping "dj 0". Without it, "dj 0" loops straight away.
		if(MainGob.animation){
			if(MainGob.animation.GetClip("cc 0")){
				MainGob.animation.wrapMode=WrapMode.Once;
				MainGob.animation.Play("cc 0");
				isTestAniCc=true;
			}else if(MainGob.animation.GetClip("dj 0")){
				MainGob.animation.wrapMode=WrapMode.Loop;
				MainGob.animation.CrossFade("dj 0");
			}
		}
		// Only the first system of each stage 0 list is started here.
		if(pscc!=null){
			if(pscc[0].Count>0){
				pscc[0][0].loop=false;
				pscc[0][0].Play(true);
			}
		}
		if(psdjd!=null){
			if(psdjd[0].Count>0){
				psdjd[0][0].loop=true;
				psdjd[0][0].Play(true);
			}
		}
		if(psdj!=null){
			if(psdj[0].Count>0){
				psdj[0][0].loop=true;
				psdj[0][0].Play(true);
			}
		}
		
		HdTimeOut=false;
	}
	
	public void OnTrackingLost(){
		isFound=false;
		ControlGloble.IsFound=false;
		// Skipped when StartInit did not finish, since the objects it would stop may not be set.
		if(Init){
			ControlAllAnimations(false);
			ControlParticle(false,false,true);
			ControlAllAudio(false,true);
		}
	}
	
	/// <summary>
	/// Ignored during multi-touch. The hd clip for SceneHdIndex plays once, and isTestAniHd blocks
	/// further taps until Update sees that clip finish. If no such clip exists, the flag stays
	/// false, and every tap replays the stage's audio and particles.
	/// </summary>
	void TouchDispose(){
		if(Input.touchCount>=2)return;
		if(!isTestAniHd){
			if(MainGob.animation!=null&&MainGob.animation.GetClip(Animations[2]+" "+SceneHdIndex)){
				MainGob.animation.wrapMode=WrapMode.Once;
				MainGob.animation.CrossFade(Animations[2]+" "+SceneHdIndex);
				isTestAniHd=true;
			}
			// For the object named "light", LightMask is hidden at stage 0 and shown at every
			// other stage.
			if(Cname.Equals("light")){
				if(SceneHdIndex==0){
					ControlGloble.LightMask.SetActive(false);
				}else{
					ControlGloble.LightMask.SetActive(true);
				}
			}
			// Stops cc, dj and hd audio and particles but leaves djd running.
			ControlAllAudio(false,false);
			ControlParticle(false,false,false);
			if(pshd!=null){
				if(pshd[SceneHdIndex].Count>0){
					for(int i=0;i<pshd[SceneHdIndex].Count;i++){
						pshd[SceneHdIndex][i].loop=false;
						pshd[SceneHdIndex][i].Play(true);
					}
				}
			}
			
			if(ashd[SceneHdIndex]){
				if(!ashd[SceneHdIndex].isPlaying)
				ashd[SceneHdIndex].Play();
			}
			if(ControlGloble.soundType==0){
				if(ascn){
					if(!ascn.isPlaying)
					ascn.Play();
				}
			}else if(ControlGloble.soundType==1){
				if(asen){
					if(!asen.isPlaying)
					asen.Play();
				}
			}
			
		}
	}
	
	void Update () {
		// Nothing runs while VELVOVIO_MainGUI.setting is non-zero.
		if(VELVOVIO_MainGUI.setting!=0)return;
		if(isFound){
				TechControl();
			
			// When the once-only cc clip stops, the model switches to a looping "dj 0" and its
			// audio. Clearing the flag makes this happen once.
			if(isTestAniCc&&!MainGob.animation.isPlaying){
				if(MainGob.animation.GetClip(Animations[1]+" 0")){
					MainGob.animation.wrapMode=WrapMode.Loop;
					MainGob.animation.CrossFade(Animations[1]+" 0");
				}
				
				
				if(asdj[0]){
					asdj[0].loop=true;
					asdj[0].Play();
				}
				if(asdjd[0]){
					asdjd[0].loop=true;
					asdjd[0].Play();
				}
				isTestAniCc=false;
			}
			// Moves to the next stage and wraps. With Cliphd=2, the end of "hd 2" gives index 3,
			// which is above 2, so both indices return to 0.
			if(isTestAniHd&&!MainGob.animation.IsPlaying(Animations[2]+" "+SceneHdIndex)){
				isTestAniHd=false;
				SceneDjIndex++;
				SceneHdIndex++;
				if(SceneHdIndex>Cliphd){
					SceneHdIndex=0;
					SceneDjIndex=0;
				}
				if(MainGob.animation.GetClip(Animations[1]+" "+SceneDjIndex)){
					MainGob.animation.wrapMode=WrapMode.Loop;
					MainGob.animation.CrossFade(Animations[1]+" "+SceneDjIndex);
				}
				ControlAllAudio(false,false);
				// Stops particles while setting them to loop, so the dj systems started below keep
				// looping.
				ControlParticle(false,true,false);
				if(asdj[SceneDjIndex]){
					asdj[SceneDjIndex].loop=true;
					asdj[SceneDjIndex].Play();
				}
				if(psdj!=null){
					if(psdj[SceneDjIndex].Count>0){
						for(int i=0;i<psdj[SceneDjIndex].Count;i++){
							psdj[SceneDjIndex][i].loop=true;
							psdj[SceneDjIndex][i].Play(true);
						}
					}
				}
			}

			// The pinch runs after tap handling, and the resulting scale is applied to the
			// transform and particles every frame.
			DoubleTouchControl();
			transform.localScale=new Vector3(ControlGloble.gobScale,ControlGloble.gobScale,ControlGloble.gobScale);
			ScaleParticle(ControlGloble.gobScale);
			// Reacts to setting changes made while the card is found, by comparing against the
			// copies saved at the last change.
			if(ControlGloble.soundEffectTypeTemp!=ControlGloble.soundEffectType){
				if(ControlGloble.soundEffectType==1){
					ControlAllAudio(0.0f);
				}else if(ControlGloble.soundEffectType==0){
					ControlAllAudio(1.0f);
				}
				ControlGloble.soundEffectTypeTemp=ControlGloble.soundEffectType;
			}
			if(ControlGloble.CwordsTypeTemp!=ControlGloble.CwordsType){
				if(ControlGloble.CwordsType==1){
					if(Cname.Equals("fish2")){
					ControlGloble.Cwords="fish";
				  }else{	
					ControlGloble.Cwords=Cname;
				  }
				}
				if(ControlGloble.CwordsType==0){
					ControlGloble.Cwords=ControlGloble.CardName[Cname];
				}
				ControlGloble.CwordsTypeTemp=ControlGloble.CwordsType;
			}
		}
	}
	
	/// <summary>
	/// Mouse version of TechControl. A press starts the 0.3 s hold timer, and a release before the
	/// timer fires counts as a tap.
	/// </summary>
	void TechControlForWin(){
		//鼠标检测点击
		
		if(Input.GetMouseButtonDown(0)){
			if(ControlGloble.GuiRectTest(ControlGloble.InputPosition()))return;
			HdTimeOut=false;
			Invoke("TestTimeOut",0.3f);
		}
		if(Input.GetMouseButtonUp(0)){
			
			if(ControlGloble.GuiRectTest(ControlGloble.InputPosition()))return;
			// A mouse release counts only when there are no touches.
			if(Input.touchCount==0){
				if(!HdTimeOut){
				   CancelInvoke("TestTimeOut");
					Ray ray = Camera.mainCamera.ScreenPointToRay(ControlGloble.InputPosition());
					RaycastHit hit;

					if(MainGob.collider.Raycast(ray, out hit, float.PositiveInfinity)) {
						if(isTestAniCc){
							isTestAniCc=false;
						}
						TouchDispose();
					}
				}
			}
			TouchDown=false;
		}
		// Rotation is the negative horizontal change since the last frame times deltaTime times
		// 50. For example, 10 px at 0.02 s gives 10 degrees. When no drag is active, the shared
		// ModelAng is applied again each frame.
		if(TouchDown){
			TouchDownPos=ControlGloble.InputPosition().x;
			transform.Rotate(Vector3.up,-(TouchDownPos-LastTouchDownPos)*Time.deltaTime*50.0f,Space.World);
		    ControlGloble.ModelAng=transform.localRotation.eulerAngles.y;
			LastTouchDownPos=TouchDownPos;
		}else{
			Vector3 tv=transform.localRotation.eulerAngles;
			tv.y=ControlGloble.ModelAng;
			transform.localRotation=Quaternion.Euler(tv);
		}
	}
	
	void TechControl(){

			// Only touch 0 is read. A touch that begins over the GUI returns early, which also
			// skips the rotation block for that frame.
			if(Input.touchCount>0){
				if(Input.GetTouch(0).phase==TouchPhase.Began){
					if(ControlGloble.GuiRectTest(ControlGloble.InputPosition())){
						isCanalEvent=true;
						return;
					}else{
						isCanalEvent=false;
						HdTimeOut=false;
						Invoke("TestTimeOut",0.3f);
					}
				}
				if(Input.GetTouch(0).phase==TouchPhase.Ended){
					if(isCanalEvent)return;
					// A release before the timer fires is a tap. The timer is cancelled, and a ray
					// is tested against MainGob's collider. A hit clears isTestAniCc, so Update
					// will not switch to the dj clip, and then runs TouchDispose.
					if(!HdTimeOut){
						CancelInvoke("TestTimeOut");
						Ray ray = Camera.mainCamera.ScreenPointToRay(ControlGloble.InputPosition());
						RaycastHit hit;
	
						if(MainGob.collider.Raycast(ray, out hit, float.PositiveInfinity)) {
							if(isTestAniCc){
								isTestAniCc=false;
							}
							TouchDispose();
						}
				    }
					TouchDown=false;
				}
			}

			if(TouchDown){
				TouchDownPos=ControlGloble.InputPosition().x;
				// Same rule with a factor of 20. For example, 10 px at 0.02 s gives 4 degrees.
				transform.Rotate(Vector3.up,-(TouchDownPos-LastTouchDownPos)*Time.deltaTime*20.0f,Space.World);
		   		ControlGloble.ModelAng=transform.localRotation.eulerAngles.y;
				LastTouchDownPos=TouchDownPos;
			}else{
				Vector3 tv=transform.localRotation.eulerAngles;
				tv.y=ControlGloble.ModelAng;
				transform.localRotation=Quaternion.Euler(tv);
			}
		
	}
	
	/// <summary>
	/// Fires 0.3 s after a press. It marks the press as a hold, starts the drag, and sets both
	/// positions equal so the first frame turns the model by zero.
	/// </summary>
	void TestTimeOut(){
		HdTimeOut=true;
		TouchDown=true;
		LastTouchDownPos=TouchDownPos=ControlGloble.InputPosition().x;
	}

	/// <summary>
	/// With two fingers, the drag is cancelled and HdTimeOut stops the release from counting as a
	/// tap. The first frame records the finger distance and the base scale. Scale equals the base
	/// plus the change times 0.003, clamped to the range 1 to 4. For example, spreading 200 px from
	/// a base of 1.5 gives 2.1.
	/// </summary>
	void DoubleTouchControl(){
		if(Input.touchCount==2){
			TouchDown=false;
			HdTimeOut=true;
			if(!isDoubleTouch){
				isDoubleTouch=true;
				doubleTouchDownDis=Vector2.Distance(Input.GetTouch(0).position,Input.GetTouch(1).position);
				ControlGloble.gobScaleTemp=ControlGloble.gobScale;
			}
			
		}else{
			if(isDoubleTouch){
				isDoubleTouch=false;
			}
		}
		
		if(isDoubleTouch){
			float doubleTouchDis=Vector2.Distance(Input.GetTouch(0).position,Input.GetTouch(1).position);
			doubleTouchDis-=doubleTouchDownDis;
			ControlGloble.gobScale=ControlGloble.gobScaleTemp+(doubleTouchDis)*0.003f;
			ControlGloble.gobScale=Mathf.Clamp(ControlGloble.gobScale,1.0f, 4.0f);
		}
	}
	
	#region ControlImageTargetIn
	/// <summary>
	/// Empty body for the interface member.
	/// </summary>
	public void OnGameOver(){
	}
	#endregion
}
