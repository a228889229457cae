/*
 * Drives one tracked image target's model through a fixed sequence of stages whose animation
 * clips, particle systems and audio sources are matched by the names "cc", "dj", "hd" and "djd"
 * followed by a space and an index. StartInit finds the prefab, "particle" and "audio" children,
 * sorts their children into per-index arrays, records base particle sizes and speeds, and counts
 * the available clips. OnTrackingFound plays "cc 0" once or loops "dj 0". Update then polls touch
 * input each frame while found: a quick tap on the model plays the current "hd" stage, and when it
 * ends the next "dj" loop starts; a longer hold rotates the model; a two-finger pinch changes the
 * shared scale. StartInit must run before the tracking callbacks, because they use the objects it
 * finds, and OnTrackingLost stops everything.
 */
using UnityEngine;

	public class ControlImageTargettaxi : MonoBehaviour, ControlImageTargetIn
	{						
		/// <summary>
		/// Prefixes that are joined with " " and an index to build clip names such as "cc 0".
		/// </summary>
		private string[] Animations = new string[]{"cc","dj","hd"};
		
		/// <summary>
		/// Highest index of an unbroken run of clips starting at 0; stays -1 when the "x 0" clip is
		/// missing. Update uses Cliphd as the point where the stage index wraps.
		/// </summary>
		private int Clipcc = -1;
		private int Clipdj = -1;
		private int Cliphd = -1;
		
		private GameObject MainGob;
		private GameObject MainPar;
		private GameObject MainAdu;
				
		private string Cname=string.Empty;
		
		/// <summary>
		/// When created, each array has 6 slots, indexed by the number after the space in a child's
		/// name; each slot lists the root particle systems for that stage.
		/// </summary>
		public System.Collections.Generic.List<ParticleSystem>[] pshd;
		public System.Collections.Generic.List<ParticleSystem>[] pscc;
		public System.Collections.Generic.List<ParticleSystem>[] psdj;
		
		public System.Collections.Generic.List<ParticleSystem>[] psdjd;
		
		private bool isTestAniHd = false;
		private bool isTestAniCc = false;
		
		private int ClipAniHdIndex = 0;
					
		/// <summary>
		/// Filled by child name in StartInit; an index outside 0 to 5 throws, which StartInit's
		/// catch reports, leaving Init false.
		/// </summary>
		private AudioSource[] ashd = new AudioSource[6];
		private AudioSource[] ascc = new AudioSource[6];
		private AudioSource[] asdj = new AudioSource[6];
		
		private AudioSource[] asdjd = new AudioSource[6];
		
		/// <summary>
		/// Taken from audio children named exactly "en" and "cn"; ControlGloble.soundType chooses
		/// which one plays.
		/// </summary>
		private AudioSource asen;
		private AudioSource ascn;
		
		/// <summary>
		/// Base start speed and size of every particle system, in InitPar's depth-first order;
		/// ControllPar reads them back in the same order through parCtlindex.
		/// </summary>
		public System.Collections.Generic.List<float> psSpeed = new System.Collections.Generic.List<float>();
		public System.Collections.Generic.List<float> psSize = new System.Collections.Generic.List<float>();
		
		private bool isFound = false;
		/// <summary>
		/// Set only when StartInit finishes without an exception; OnTrackingLost checks it before
		/// stopping anything.
		/// </summary>
		private bool Init = false;
				
		private bool isDoubleTouch = false;
		/// <summary>
		/// Finger distance when the pinch began; scale changes are measured from it.
		/// </summary>
		private float doubleTouchDownDis = 0;
		
		private int AnimationType = 0;
				
		/// <summary>
		/// Both indices advance together after each "hd" stage ends.
		/// </summary>
		private int SceneDjIndex = 0;
		private int SceneHdIndex = 0;
		
		private int parCtlindex = 0;
		
		/// <summary>
		/// HdTimeOut becomes true once a press lasts 0.3 s, and after that the release no longer
		/// counts as a tap; TouchDown turns on drag rotation.
		/// </summary>
		private bool HdTimeOut = false;
		private bool TouchDown = false;
		
		private float TouchDownPos;
		private float LastTouchDownPos;
		
		/// <summary>
		/// Set when a touch begins over a GUI rect, so the end of that touch is ignored.
		/// </summary>
		private bool isCanalEvent = false;
		
		private GameObject LuMian;
		private float UVX = 0;
		
		/// <summary>
		/// Scroll rate for LuMian's texture offset; while JianSu is 1, Update decays it toward 0.
		/// </summary>
		private float UVSpeed = -1;
		private int JianSu=0;
		
		void Awake()
		{
			
		}
		
		public void StartInit()
		{
			// The object name locates "<name>_prefab" and is the key into ControlGloble.CardName.
			Cname=this.gameObject.name;
			
			try{	
				// FindChild returns null when nothing matches, so a missing prefab or
				// "dimian_dimain" throws here; the catch below reports it and Init stays false.
				MainGob = this.transform.FindChild(Cname+"_prefab").gameObject;
				
				LuMian = MainGob.transform.FindChild("dimian_dimain").gameObject;
				Transform pargob = this.transform.FindChild("particle");
				if(pargob)
				{
				MainPar = pargob.gameObject;
				}
				pargob = null;
				pargob = this.transform.FindChild("audio");
				if(pargob)
				{
				MainAdu = pargob.gameObject;
				
				string name;
				GameObject go;
				for(int i=0;i<MainAdu.transform.childCount;i++)
				{
					go=MainAdu.transform.GetChild(i).gameObject;					
					name = go.name;
					// Names of two characters or fewer are not split; only "cn" and "en" are kept
					// and any other short name is skipped.
					if(name.Length<=2)
					{
						if(name.Equals("cn"))
						{
							ascn = go.audio;							
						}
						else if(name.Equals("en"))
						{
							asen = go.audio;							
						}
						continue;
					}
					// Every longer name must be "<prefix> <index>", e.g. "hd 2" goes to ashd[2]; a
					// name without a space or with a non-numeric index throws, and an unknown
					// prefix is ignored.
					string[] strs = name.Split(new char[]{' '});
					int index = System.Convert.ToInt32(strs[1]);
					switch(strs[0])
					{
					case "cc":
						ascc[index]=go.audio;
						break;
					case "dj":
						asdj[index] = go.audio;
						break;
					case "hd":
						ashd[index] = go.audio;
						break;
					case "djd":
						asdjd[index] = go.audio;
						break;
					}
				}
				}
				
				// The lists exist only when a "particle" child exists; otherwise they stay null,
				// and later methods test for that.
				if(MainPar)
				{
				pscc = new System.Collections.Generic.List<ParticleSystem>[6];
				psdj = new System.Collections.Generic.List<ParticleSystem>[6];
				pshd = new System.Collections.Generic.List<ParticleSystem>[6];				
				psdjd = new System.Collections.Generic.List<ParticleSystem>[6];
				
				for(int i=0;i<pscc.Length;i++)
				{
					pscc[i] = new System.Collections.Generic.List<ParticleSystem>();
				}
				for(int i=0;i<psdj.Length;i++)
				{
					psdj[i] = new System.Collections.Generic.List<ParticleSystem>();
				}
				for(int i=0;i<pshd.Length;i++)
				{
					pshd[i] = new System.Collections.Generic.List<ParticleSystem>();
				}
				
				for(int i=0;i<psdjd.Length;i++)
				{
					psdjd[i] = new System.Collections.Generic.List<ParticleSystem>();
				}
				
				string name;
				GameObject go;
				int index = 0;
				for(int i=0;i<MainPar.transform.childCount;i++)
				{
					go=MainPar.transform.GetChild(i).gameObject;					
					name = go.name;
					// A child named "find" makes the search walk MainGob's own hierarchy for named
					// particle systems instead.
					if(name=="find")
					{
						FindParticleForMoved(MainGob);
						continue;
					}
					string[] strs = name.Split(new char[]{' '});
					index = System.Convert.ToInt32(strs[1]);
					switch(strs[0])
					{
					case "cc":
						pscc[index].Add(go.particleSystem);						
						break;
					case "dj":
						psdj[index].Add(go.particleSystem);						
						break;
					case "hd":
						pshd[index].Add(go.particleSystem);
						break;
					case "djd":
						psdjd[index].Add(go.particleSystem);					
						break;
					}		
				}
				
				// Runs after every list is filled, so that the recorded base values line up with
				// ScaleParticle's later walk.
				InitControllParticle();
				}
				
				if(MainGob.animation!=null)
				{
					MainGob.animation.Stop();
				
				// Stops at the first gap: with "cc 0" and "cc 1" present and "cc 2" missing,
				// Clipcc is 1.
				for(int i=0;i<8;i++)
				{			
				if(null != MainGob.animation.GetClip(Animations[0]+" "+i))
				{
				Clipcc = i;
				}
				else
				{
					break;
				}
				}
				
				for(int i=0;i<8;i++)
				{			
				if(null != MainGob.animation.GetClip(Animations[1]+" "+i))
				{
				Clipdj = i;
				}
				else
				{
					break;
				}
				}
				
				// The bound is ashd.Length, 6, so at most "hd 5" is counted, which keeps Cliphd
				// inside the 6-slot stage arrays.
				for(int i=0;i<ashd.Length;i++)
				{			
				if(null != MainGob.animation.GetClip(Animations[2]+" "+i))
				{
				Cliphd = i;
				}
				else
				{
					break;
				}
				}
				}
			
			SceneDjIndex = 0;
			SceneHdIndex = 0;
			
			Init = true;
			}
			catch(System.Exception e)
			{
				// The exception message is appended to the shared debug text and logged, without
				// being rethrown.
				ControlGloble.DebugMessage += "\r\n"+" Cname: "+e.Message;
				Debug.Log("++++++++++++++++++"+Cname+": "+e.Message);
			}
		}
		
		/// <summary>
		/// Stops every hd, dj and cc source, and the djd sources only when isall is true; empty
		/// slots are skipped.
		/// </summary>
		private void ControlAllAudio(bool play,bool isall)
		{
			for(int i=0;i<ashd.Length;i++)
			{
				if(ashd[i])
				{
					ashd[i].Stop();				
				}				
			}
			for(int i=0;i<asdj.Length;i++)
			{
				if(asdj[i])
				{
					asdj[i].Stop();				
				}				
			}
			for(int i=0;i<ascc.Length;i++)
			{
				if(ascc[i])
				{
					ascc[i].Stop();				
				}				
			}
			if(isall)
			{
			for(int i=0;i<asdjd.Length;i++)
			{
				if(asdjd[i])
				{
					asdjd[i].Stop();				
				}				
			}
			}
		}
		
		/// <summary>
		/// Sets one volume on all four groups; callers pass 0 or 1 based on soundEffectType.
		/// </summary>
		private void ControlAllAudio(float volume)
		{
			for(int i=0;i<ashd.Length;i++)
			{
				if(ashd[i])
				{
					ashd[i].volume = volume;			
				}				
			}
			for(int i=0;i<asdj.Length;i++)
			{
				if(asdj[i])
				{
					asdj[i].volume = volume;		
				}				
			}
			for(int i=0;i<ascc.Length;i++)
			{
				if(ascc[i])
				{
					ascc[i].volume = volume;				
				}				
			}
			for(int i=0;i<asdjd.Length;i++)
			{
				if(asdjd[i])
				{
					asdjd[i].volume = volume;				
				}				
			}
			
		}
		
		/// <summary>
		/// Returns when there is no Animation. On stop, each of "dj 0" and then "cc 0" is enabled
		/// at time 0, sampled once and disabled, which poses the model without playing; "cc 0" is
		/// sampled last, so its first frame wins where both clips animate the same properties.
		/// </summary>
		private void ControlAllAnimations(bool play)
		{
			if(this.MainGob.animation == null)
			{
				return;
			}
			if(!play)
			{
				this.MainGob.animation.wrapMode = WrapMode.ClampForever;
				if(MainGob.animation.GetClipCount()>0)
				{
					this.MainGob.animation.Stop();
				}
				if(MainGob.animation.GetClip("dj 0"))
				{
				MainGob.animation["dj 0"].time = 0;
				MainGob.animation["dj 0"].enabled = true;
				MainGob.animation.Sample();
				MainGob.animation["dj 0"].enabled = false;
				}
				if(MainGob.animation.GetClip("cc 0"))
				{
				MainGob.animation["cc 0"].time = 0;
				MainGob.animation["cc 0"].enabled = true;
				MainGob.animation.Sample();
				MainGob.animation["cc 0"].enabled = false;
				}
			}
			else
			{
				
			}
		}
		
		/// <summary>
		/// Recursive: an object with a particle system is registered by its name and its children
		/// are not searched; an object without one is searched deeper. Registered names need the
		/// same "&lt;prefix&gt; &lt;index&gt;" form.
		/// </summary>
		private void FindParticleForMoved(GameObject obj)
		{
			int childCount = obj.transform.GetChildCount();
			for(int i=0;i<childCount;i++)
			{
				GameObject e;	
				e = obj.transform.GetChild(i).gameObject;	
				if(e.particleSystem)
				{
					string name = e.name;
					string[] strs = name.Split(new char[]{' '});
					int index = System.Convert.ToInt32(strs[1]);
					switch(strs[0])
					{
					case "cc":
						pscc[index].Add(e.particleSystem);						
						break;
					case "dj":
						psdj[index].Add(e.particleSystem);						
						break;
					case "hd":
						pshd[index].Add(e.particleSystem);
						break;
					case "djd":
						psdjd[index].Add(e.particleSystem);
						break;
					}					
				}					
				else
				{
					FindParticleForMoved(e);
				}
			}
		}
				
		/// <summary>
		/// Records base values in a fixed order: cc, dj, hd, djd, index 0 to 5, list order, each
		/// root followed by its descendants. dj and djd systems are set to loop; cc and hd are not.
		/// </summary>
		private void InitControllParticle()
		{			
			for(int i=0;i<pscc.Length;i++)
			{
				for(int n=0;n<pscc[i].Count;n++)
				{
					InitPar(pscc[i][n],psSize,psSpeed,false);
				}
			}
			for(int i=0;i<psdj.Length;i++)
			{
				for(int n=0;n<psdj[i].Count;n++)
				{
					InitPar(psdj[i][n],psSize,psSpeed,true);
				}
			}
			for(int i=0;i<pshd.Length;i++)
			{
				for(int n=0;n<pshd[i].Count;n++)
				{
					InitPar(pshd[i][n],psSize,psSpeed,false);
				}
			}	
			for(int i=0;i<psdjd.Length;i++)
			{
				for(int n=0;n<psdjd[i].Count;n++)
				{
					InitPar(psdjd[i][n],psSize,psSpeed,true);
				}
			}		
		}
		
		/// <summary>
		/// Repeats InitControllParticle's order, so the nth ControllPar call reads the nth stored
		/// base value. Because it always scales from those base values, calling it every frame does
		/// not compound the scale.
		/// </summary>
		private void ScaleParticle(float offer)
		{
			parCtlindex = 0;
			if(pscc!=null && psdj!=null){
			for(int i=0;i<pscc.Length;i++)
			{
				System.Collections.Generic.List<ParticleSystem> pc = pscc[i];			
				for(int n=0;n<pc.Count;n++)
				{
					ControllPar(pc[n],offer,psSize,psSpeed);
				}				
			}
			for(int i=0;i<psdj.Length;i++)
			{
				System.Collections.Generic.List<ParticleSystem> pc = psdj[i];				
				for(int n=0;n<pc.Count;n++)
				{
					ControllPar(pc[n],offer,psSize,psSpeed);
				}
			}
			for(int i=0;i<pshd.Length;i++)
			{
				System.Collections.Generic.List<ParticleSystem> pc = pshd[i];				
				for(int n=0;n<pc.Count;n++)
				{
					ControllPar(pc[n],offer,psSize,psSpeed);
				}
			}
			for(int i=0;i<psdjd.Length;i++)
			{
				System.Collections.Generic.List<ParticleSystem> pc = psdjd[i];				
				for(int n=0;n<pc.Count;n++)
				{
					ControllPar(pc[n],offer,psSize,psSpeed);
				}
			}
			
			}
		}
		
		/// <summary>
		/// Sets loop on each root and calls Play(true) or Stop(true), which include child systems;
		/// djd lists are touched only when isall is true.
		/// </summary>
		private void ControlParticle(bool play,bool loop,bool isall)
		{
			if(pscc!=null && psdj!=null){
			for(int i=0;i<pscc.Length;i++)
			{
				System.Collections.Generic.List<ParticleSystem> pc = pscc[i];			
				for(int n=0;n<pc.Count;n++)
				{
					pc[n].loop = loop;
					if(play)
					{
						pc[n].Play(true);
					}
					else
					{
						pc[n].Stop(true);
					}					
				}				
			}
			for(int i=0;i<psdj.Length;i++)
			{
				System.Collections.Generic.List<ParticleSystem> pc = psdj[i];				
				for(int n=0;n<pc.Count;n++)
				{
					pc[n].loop = loop;
					if(play)
					{
						pc[n].Play(true);
					}
					else
					{
						pc[n].Stop(true);
					}
				}
			}
			for(int i=0;i<pshd.Length;i++)
			{
				System.Collections.Generic.List<ParticleSystem> pc = pshd[i];				
				for(int n=0;n<pc.Count;n++)
				{
					pc[n].loop = loop;
					if(play)
					{
						pc[n].Play(true);
					}
					else
					{
						pc[n].Stop(true);
					}
				}
			}
			if(isall)
			{
			for(int i=0;i<psdjd.Length;i++)
			{
				System.Collections.Generic.List<ParticleSystem> pc = psdjd[i];				
				for(int n=0;n<pc.Count;n++)
				{
					pc[n].loop = loop;
					if(play)
					{
						pc[n].Play(true);
					}
					else
					{
						pc[n].Stop(true);
					}
				}
			}	
			}
			}
		}
		
		/// <summary>
		/// Depth-first walk. A child without a particle system is skipped together with its
		/// subtree, and ControllPar must skip exactly the same children to stay aligned.
		/// </summary>
		private void InitPar(ParticleSystem ps,System.Collections.Generic.List<float> size,System.Collections.Generic.List<float> speed,bool loop)
		{
			size.Add(ps.startSize);
			speed.Add(ps.startSpeed);
			ps.loop = loop;
			int count = ps.transform.GetChildCount();
			if(count>0)
			{
				for(int i=0;i<count;i++)
				{
					ParticleSystem p;
					p = ps.transform.GetChild(i).gameObject.particleSystem;
					if(!p) continue;
					InitPar(p,size,speed,loop);
				}
			}
		}
		
		/// <summary>
		/// Example: a stored size of 0.5 with offer 2 sets startSize to 1.0. The particle hierarchy
		/// must not change after InitControllParticle, or parCtlindex reads the wrong base value or
		/// runs past the end of the list.
		/// </summary>
		private void ControllPar(ParticleSystem ps,float offer,System.Collections.Generic.List<float> size,System.Collections.Generic.List<float> speed)
		{
			ps.startSize = offer*size[parCtlindex];
			ps.startSpeed = offer*speed[parCtlindex];
			parCtlindex++;
			int count = ps.transform.GetChildCount();
			if(count>0)
			{
				for(int i=0;i<count;i++)
				{
					ParticleSystem p;
					p = ps.transform.GetChild(i).gameObject.particleSystem;
					if(!p) continue;
					ControllPar(p,offer,size,speed);
				}
			}
		}
		
		/// <summary>
		/// Applies loop and play or stop to the descendants of ps, recursively, but not to ps
		/// itself.
		/// </summary>
		private void ControllPar(ParticleSystem ps,bool play,bool loop)
		{			
			int count = ps.transform.GetChildCount();
			if(count>0)
			{
				for(int i=0;i<count;i++)
				{
					ParticleSystem p;
					p = ps.transform.GetChild(i).gameObject.particleSystem;
					if(!p) continue;
					
					p.loop = loop;
					if(play)
					{
						p.Play(true);
					}
					else
					{
						p.Stop(true);
					}
					ControllPar(p,play,loop);
				}
			}
		}
						
		public void OnTrackingFound()
		{
			isFound = true;
			ControlGloble.IsFound = true;			
			// Snapshots the current setting so that Update can detect later changes.
			ControlGloble.soundEffectTypeTemp = ControlGloble.soundEffectType;		
			// 1 mutes all stage audio, 0 restores full volume, and any other value leaves the
			// volumes as they are.
			if(ControlGloble.soundEffectTypeTemp==1)
				{
					ControlAllAudio(0f);	
				}
				else if(ControlGloble.soundEffectTypeTemp==0)
				{
					ControlAllAudio(1f);
				}
				ScaleParticle(ControlGloble.gobScale);
				this.transform.localScale = new Vector3(ControlGloble.gobScale,ControlGloble.gobScale,ControlGloble.gobScale);
			
			SceneDjIndex = 0;
			SceneHdIndex = 0;
			isTestAniHd = false;
			
			// Cwords is the object name when CwordsType is 1, or the CardName entry for it when
			// CwordsType is 0.
			if(ControlGloble.CwordsType==1){
			ControlGloble.Cwords = Cname;}
			if(ControlGloble.CwordsType==0){				
			ControlGloble.Cwords = ControlGloble.CardName[Cname];
			}
			
			ControlGloble.CwordsTypeTemp = ControlGloble.CwordsType;			
			// soundType 0 plays ascn, 1 plays asen, and 2 plays neither.
			if(ControlGloble.soundType!=2)	
			{
				if(ControlGloble.soundType==0)
				{
					if(ascn)
					{
				ascn.Play();
					}
				}
				else if(ControlGloble.soundType==1)
				{
					if(asen)
					{
					asen.Play();
					}
				}
			}
			
				// When a cc 0 source exists it plays once, and the dj audio waits until Update
				// sees the cc animation end; otherwise dj 0 and djd 0 loop at once.
				if(ascc[0])
				{
					ascc[0].loop = false;
					ascc[0].Play();
				}
				else
				{
					if(asdj[0])
					{
					asdj[0].loop = true;
					asdj[0].Play();
					}
					if(asdjd[0])
					{
						asdjd[0].loop = true;
						asdjd[0].Play();
					}
				}
			
			
			
			// isTestAniCc tells Update to switch to looping "dj 0" once "cc 0" stops.
			if(this.MainGob.animation)
			{
				if(MainGob.animation.GetClip("cc 0"))
				{
				this.MainGob.animation.wrapMode = WrapMode.Once;
				this.MainGob.animation.Play("cc 0");
				this.isTestAniCc = true;
				}
				else if(MainGob.animation.GetClip("dj 0"))
				{
				this.MainGob.animation.wrapMode = WrapMode.Loop;
				this.MainGob.animation.CrossFade("dj 0");
				}
			}
			
			// Only the first system of each slot-0 list starts, with its children; indexing [0]
			// relies on the 6-slot arrays made in StartInit.
			if(this.pscc!=null && this.pscc[0].Count>0)
			{
				this.pscc[0][0].loop = false;
				this.pscc[0][0].Play(true);
			}
			if(this.psdjd!=null && this.psdjd[0].Count>0)
			{
				this.psdjd[0][0].loop = true;
				this.psdjd[0][0].Play(true);
			}
			if(this.psdj!=null && this.psdj[0].Count>0)
			{
				this.psdj[0][0].loop = true;
				this.psdj[0][0].Play(true);
			}
			
			// Restarts scrolling at -1 per second and clears any pending hold.
			UVSpeed = -1;
			HdTimeOut = false;
		}
		
		public void OnTrackingLost()
		{
			isFound = false;
			ControlGloble.IsFound = false;
			// Init guards against fields left unset when StartInit failed or was never called;
			// isall true also stops djd.
			if(Init)
			{
			ControlAllAnimations(false);
			ControlParticle(false,false,true);
			ControlAllAudio(false,true);				
			}
		}
		
		private void TouchDispose()
		{			
			// Two or more touches belong to the pinch and are not treated as a tap.
			if(Input.touchCount>=2)
			{
				return;
			}
			// A tap during a playing "hd" clip does nothing; isTestAniHd is set only when the clip
			// exists, so without one every tap repeats the sounds and particles.
			if(!isTestAniHd)
			{
				// Makes Update decay UVSpeed toward 0.
				JianSu = 1;
				
				if(MainGob.animation!=null && MainGob.animation.GetClip("hd "+SceneHdIndex))
				{
				MainGob.animation.wrapMode = WrapMode.Once;
				MainGob.animation.CrossFade("hd "+SceneHdIndex);
				isTestAniHd = true;
				}
				// Stops hd, dj and cc audio and particles but leaves djd running, because isall is
				// false.
				ControlAllAudio(false,false);
				ControlParticle(false,false,false);
				
				if(pshd!=null && pshd[SceneHdIndex].Count>0)
				{					
				for(int n=0;n<pshd[SceneHdIndex].Count;n++)
				{
					pshd[SceneHdIndex][n].loop = false;
					pshd[SceneHdIndex][n].Play(true);
				}
				}
				// Starts the stage sound only if it isn't already playing, so repeated taps don't
				// restart it.
				if(ashd[SceneHdIndex] && !ashd[SceneHdIndex].isPlaying)
				{
				ashd[SceneHdIndex].Play();
				}
				if(ControlGloble.soundType==0)
				{
					if(ascn && !ascn.isPlaying)
				{
					ascn.Play();
				}
				}
				else if(ControlGloble.soundType==1)
				{
					if(asen && !asen.isPlaying)
					{
					asen.Play();
					}
				}
			}
		}
		
		void Update ()
		{
			// Input, animation and scrolling pause while the shared GUI setting value is nonzero.
			if(VELVOVIO_MainGUI.setting!=0)
			{
				return;
			}
			if(isFound)
			{
				
				TechControl();
				
				// Each frame multiplies UVSpeed by 0.92; from -1 it needs 28 frames to reach
				// magnitude 0.1 or less (0.92^28 ≈ 0.097), and then it snaps to 0, so the decay
				// time depends on frame rate.
				if(this.JianSu==1)
				{
					UVSpeed = UVSpeed*0.92f;
					if(Mathf.Abs(UVSpeed)<=0.1f)
					{
						UVSpeed = 0;
						JianSu = 0;
					}
				}
				
				// With WrapMode.Once, isPlaying turns false when "cc 0" ends; the model then moves
				// on to the "dj 0" loop and its audio.
				if(isTestAniCc && !MainGob.animation.isPlaying)
				{
					if(MainGob.animation.GetClip("dj 0"))
					{
					MainGob.animation.wrapMode = WrapMode.Loop;
					MainGob.animation.CrossFade("dj 0");
					}
					if(asdj[0])
					{
					asdj[0].loop = true;
					asdj[0].Play();
					}
					if(asdjd[0])
					{
						asdjd[0].loop = true;
						asdjd[0].Play();
					}
					isTestAniCc = false;
				}
				// After "hd n" ends, both indices advance and wrap past Cliphd: with Cliphd 2, hd
				// 0 leads to dj 1, hd 1 to dj 2, and hd 2 to dj 0.
				if(isTestAniHd && !MainGob.animation.IsPlaying("hd "+SceneHdIndex.ToString()))
				{
					isTestAniHd = false;
					SceneDjIndex++;
					SceneHdIndex++;
					if(SceneHdIndex>Cliphd)
					{
						SceneHdIndex = 0;
						SceneDjIndex = 0;						
					}
					if(MainGob.animation.GetClip("dj "+SceneDjIndex))
					{
					MainGob.animation.wrapMode = WrapMode.Loop;
					MainGob.animation.CrossFade("dj "+SceneDjIndex);
					}
					ControlAllAudio(false,false);
					// Stops the non-djd systems, leaving them flagged to loop, before starting the
					// new dj stage's systems.
					ControlParticle(false,true,false);
					
					if(asdj[SceneDjIndex])
					{
					asdj[SceneDjIndex].loop = true;
					asdj[SceneDjIndex].Play();
					}
					if(psdj!=null && psdj[SceneDjIndex].Count>0)
					{
					for(int n=0;n<psdj[SceneDjIndex].Count;n++)
					{
						psdj[SceneDjIndex][n].loop = true;
						psdj[SceneDjIndex][n].Play(true);
					}
					}
					// Restarts scrolling after the decay that the tap began.
					UVSpeed = -1;
				}
				
				
					DoubleTouchControl();	
				 
				// Reapplied every frame because DoubleTouchControl may have changed gobScale.
				this.transform.localScale = new Vector3(ControlGloble.gobScale,ControlGloble.gobScale,ControlGloble.gobScale);
				ScaleParticle(ControlGloble.gobScale);

				
				// Reapplies volume and Cwords only when the shared settings changed since the last
				// snapshot.
				if(ControlGloble.soundEffectTypeTemp!=ControlGloble.soundEffectType)
				{
				if(ControlGloble.soundEffectType==1)
				{
					ControlAllAudio(0f);	
				}
				else if(ControlGloble.soundEffectType==0)
				{
					ControlAllAudio(1f);
				}
				ControlGloble.soundEffectTypeTemp = ControlGloble.soundEffectType;
				}						
				if(ControlGloble.CwordsTypeTemp!=ControlGloble.CwordsType)
				{
				if(ControlGloble.CwordsType==1){
				ControlGloble.Cwords = Cname;}
				if(ControlGloble.CwordsType==0){				
				ControlGloble.Cwords = ControlGloble.CardName[Cname];
				}
				ControlGloble.CwordsTypeTemp = ControlGloble.CwordsType;
				}
				
				// UVX accumulates without a bound; only the x offset of the main texture moves.
				UVX+=UVSpeed*Time.deltaTime;
				LuMian.renderer.material.SetTextureOffset("_MainTex", new Vector2(UVX,0));
			}
		}
		
		/// <summary>
		/// Mouse version of TechControl: a press starts the 0.3 s hold timer, a release before it
		/// counts as a tap only when no touches are active, and drag rotation runs at 50 instead of
		/// 20.
		/// </summary>
		private void TechControlForWin()
		{
			if(Input.GetMouseButtonDown(0))
			{
				if(ControlGloble.GuiRectTest(ControlGloble.InputPosition()))
				{					
					return;
				}
				
				HdTimeOut = false;
				Invoke("TestTimeOut",0.3f);
			}
				
			if(Input.GetMouseButtonUp(0))
			{
				if(ControlGloble.GuiRectTest(ControlGloble.InputPosition()))
				{					
					return;
				}
					if(Input.touchCount==0 && !HdTimeOut)
					{
					CancelInvoke("TestTimeOut");	
					
					// The ray is tested only against MainGob's collider, so only taps on the model
					// count.
					Ray ray = Camera.mainCamera.ScreenPointToRay(ControlGloble.InputPosition());
					RaycastHit hit;
					
					
					bool isCollider  = MainGob.collider.Raycast(ray,out hit,Mathf.Infinity);
					if(isCollider)
					{
					if(isTestAniCc)
					{
						isTestAniCc = false;						
					}
					TouchDispose();
					}						
					}
					TouchDown = false;
				}
				
			if(TouchDown)
			{
				TouchDownPos = ControlGloble.InputPosition().x;
				this.transform.Rotate(Vector3.up,-(TouchDownPos-LastTouchDownPos)*Time.deltaTime*50f,Space.World);
				ControlGloble.ModelAng = this.transform.localRotation.eulerAngles.y;
				LastTouchDownPos = TouchDownPos;
			}
			else
			{
				Vector3 euler = this.transform.localRotation.eulerAngles;
				euler.y = ControlGloble.ModelAng;
				this.transform.localRotation = Quaternion.Euler(euler);
			}
		}
		
		/// <summary>
		/// Reads only touch 0. A tap is a release before TestTimeOut fires that hits the model; a
		/// longer press turns into a drag.
		/// </summary>
		private void TechControl()//处理音频，动作，特效等
		{
			if(Input.touchCount>0)
			{
				if(Input.GetTouch(0).phase==TouchPhase.Began)
				{
					if(ControlGloble.GuiRectTest(ControlGloble.InputPosition()))
					{
						isCanalEvent = true;
						return;
					}
					isCanalEvent = false;
					HdTimeOut = false;
					Invoke("TestTimeOut",0.3f);
				}
				if(Input.GetTouch(0).phase==TouchPhase.Ended)
				{
					if(isCanalEvent)
					{
						return;
					}
					if(!HdTimeOut)
					{
					CancelInvoke("TestTimeOut");	
					
					Ray ray = Camera.mainCamera.ScreenPointToRay(ControlGloble.InputPosition());
					RaycastHit hit;
					
					
					bool isCollider  = MainGob.collider.Raycast(ray,out hit,Mathf.Infinity);
					if(isCollider)
					{
					if(isTestAniCc)
					{
						isTestAniCc = false;						
					}
					TouchDispose();
					}	
					}
					// A release always ends the drag, tap or not.
					TouchDown = false;
				}				
			}
			
			if(TouchDown)
			{
				TouchDownPos = ControlGloble.InputPosition().x;
				// Rotates about the world up axis by the horizontal finger movement: 10 px in a
				// 0.016 s frame gives -10*0.016*20 = -3.2 degrees. The result is stored in
				// ControlGloble.ModelAng.
				this.transform.Rotate(Vector3.up,-(TouchDownPos-LastTouchDownPos)*Time.deltaTime*20f,Space.World);
				ControlGloble.ModelAng = this.transform.localRotation.eulerAngles.y;
				LastTouchDownPos = TouchDownPos;
			}
			else
			{
				// When not dragging, the y angle is forced back to ControlGloble.ModelAng, so any
				// other change to it is undone each frame.
				Vector3 euler = this.transform.localRotation.eulerAngles;
				euler.y = ControlGloble.ModelAng;
				this.transform.localRotation = Quaternion.Euler(euler);
			}
		}
		
		/// <summary>
		/// Invoked 0.3 s after a press unless the release cancels it; setting both positions equal
		/// makes the first drag frame rotate by zero.
		/// </summary>
		void TestTimeOut()
		{
			HdTimeOut = true;
			TouchDown = true;
			this.LastTouchDownPos = this.TouchDownPos = ControlGloble.InputPosition().x;
		}
		
		private void DoubleTouchControl()
		{
			// A second finger cancels the drag and marks the timeout, so lifting the fingers can't
			// count as a tap; the first pinch frame stores the start distance and scale.
			if(Input.touchCount==2)
			{
				TouchDown = false;	
				HdTimeOut = true;
				if(!isDoubleTouch)
				{
					isDoubleTouch = true;
				doubleTouchDownDis = Vector2.Distance(Input.GetTouch(0).position,Input.GetTouch(1).position);	
					ControlGloble.gobScaleTemp = ControlGloble.gobScale;								
				}
			}
			else if(isDoubleTouch)
			{
						isDoubleTouch = false;
			}
			if(isDoubleTouch)
			{
			float dis = Vector2.Distance(Input.GetTouch(0).position,Input.GetTouch(1).position);
			dis = dis - doubleTouchDownDis;
			// Example: a start scale of 1 and fingers 200 px farther apart give 1 + 200*0.003 =
			// 1.6, clamped to the range 1 to 4.
			ControlGloble.gobScale=ControlGloble.gobScaleTemp + dis*0.003f;
			ControlGloble.gobScale=Mathf.Clamp(ControlGloble.gobScale,1f,4f);
			}
		}

		public void OnGameOver()
		{
		}
	}
