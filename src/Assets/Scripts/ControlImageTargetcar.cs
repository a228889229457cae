/*
 * Drives one tracked car model. StartInit finds named child objects and sorts the sounds, particle
 * systems and animation clips under them into indexed groups, using names of the form "group
 * index". OnTrackingFound then plays the entrance group, or falls back to the idle group when
 * there is none. While the model is tracked, each Update reads touch input. A short tap on the
 * ground collider plays the next "hd" reaction and sends the car steering and driving toward the
 * tapped point; a press held past 0.3 s rotates the model by horizontal drag; a two-finger pinch
 * changes the shared scale in ControlGloble. When an "hd" clip ends, Update advances to the next
 * idle/reaction pair, and OnTrackingLost stops movement, effects and sounds and resets the pose.
 */
using UnityEngine;
using System.Collections.Generic;

public class ControlImageTargetcar : MonoBehaviour, ControlImageTargetIn
{
	/// <summary>
	/// Clip name prefixes; clips are looked up as prefix, a space and an index, such as "dj 0".
	/// </summary>
	private string[] Animations = new string[] {"cc", "dj", "hd"};
	/// <summary>
	/// Child named after this object plus "_prefab"; its Animation component and hierarchy supply
	/// the clips, the wheels and the moving body.
	/// </summary>
	private GameObject MainGob;
	/// <summary>
	/// Optional containers found in StartInit; when there is no particle container, all particle
	/// arrays stay null.
	/// </summary>
	private GameObject MainPar;
	private GameObject MainAdu;
	private string Cname = string.Empty;
	/// <summary>
	/// Only this collider is ray-tested for taps, so a tap that misses it starts neither a reaction
	/// nor movement.
	/// </summary>
	public GameObject Ground;

	/// <summary>
	/// All four wheels spin while driving; only frw and flw also steer.
	/// </summary>
	public GameObject frw;
	public GameObject flw;
	public GameObject brw;
	public GameObject blw;

	/// <summary>
	/// Units per second along MainGob's local x axis.
	/// </summary>
	public float Speed = 8.0f;//速度
	public float AngSpeed = 140.0f;//旋转速度
	private bool IsTweening;//位移开关
	private bool IsTweeningAng;//方向旋转开关
	/// <summary>
	/// Tapped ground point with y replaced by the car's height, so the arrival distance is
	/// horizontal.
	/// </summary>
	private Vector3 TargetPoint;//目标位置
	/// <summary>
	/// Yaw from the previous turning frame; its difference to the current yaw sets the front-wheel
	/// steer, and it returns to 0 when turning ends.
	/// </summary>
	private float CarAng;
	/// <summary>
	/// 1 makes Update lower the yaw each frame; -1 raises it.
	/// </summary>
	private float dir = 1;//偏转方向

	/// <summary>
	/// Each slot holds the systems of one index. StartInit sizes the arrays hd 4, cc 2, dj 4, djd
	/// 2, and these sizes cap the indices that child names may use.
	/// </summary>
	public List<ParticleSystem>[] pshd = null;//停留粒子集合
	public List<ParticleSystem>[] pscc = null;//出场粒子集合
	public List<ParticleSystem>[] psdj = null;//待机粒子集合
	public List<ParticleSystem>[] psdjd = null;//关键帧待机粒子动画集合
	/// <summary>
	/// Start speed and size of every particle system, recorded once in a fixed depth-first order;
	/// ScaleParticle multiplies these baselines, so repeated scaling never compounds.
	/// </summary>
	public List<float> psSpeed = new List<float>();
	public List<float> psSize = new List<float>();
	/// <summary>
	/// Highest n for which clips 0..n of the group all exist, or -1 when index 0 is missing.
	/// </summary>
	private int Clipcc = -1;//片段标记
	private int Clipdj = -1;//片段标记
	private int Cliphd = -1;//片段标记

	/// <summary>
	/// Child names under the audio container must use indices below these lengths.
	/// </summary>
	private AudioSource[] ashd = new AudioSource[4];//停留声音集合
	private AudioSource[] ascc = new AudioSource[2];//出场声音集合1
	private AudioSource[] asdj = new AudioSource[4];//待机声音集合1
	private AudioSource[] asdjd = new AudioSource[2];//关键帧待机声音集合
	private AudioSource asen, ascn;//英文 中文

	/// <summary>
	/// Set from the start of an "hd" reaction until Update sees its clip stop; while it is set, a
	/// tap only retargets the car.
	/// </summary>
	private bool isTestAniHd;//是否测试停留
	/// <summary>
	/// Set while the entrance clip plays; Update switches to the idle loop once the animation
	/// stops.
	/// </summary>
	private bool isTestAniCc;//是否测试场景
	private bool isFound;//是否找到
	private int ClipAniHdIndex = 0;//测试动画片断

	private bool Init;
	private bool isDoubleTouch;//是否双击
	private float doubleTouchDownDis;//分开距离
	private float PIs = 57.32484f;//1弧度所等于多少度

	private int AnimationType = 0;//关键帧动作方式
	/// <summary>
	/// Current idle and reaction indices; they advance together in Update and wrap to 0 after
	/// Cliphd.
	/// </summary>
	private int SceneDjIndex = 0;//关键帧动作片断切换
	private int SceneHdIndex = 0;//关键帧动作片断切换
	/// <summary>
	/// Cursor into psSize/psSpeed; ScaleParticle resets it before each walk.
	/// </summary>
	private int parCtlindex = 0;//粒子缩放控制使用

	/// <summary>
	/// Set when a press outlasts 0.3 s or a pinch occurs, so that the release is not handled as a
	/// tap.
	/// </summary>
	private bool HdTimeOut;//长按过期
	private bool TouchDown;//点下
	private float TouchDownPos;//点下位置
	private float LastTouchDownPos;//点下上一个位置
	/// <summary>
	/// Set when a touch begins over a GUI rect, so its Ended phase is ignored.
	/// </summary>
	private bool isCanalEvent;//取消事件

	/// <summary>
	/// Nothing is set up here. StartInit must be called before tracking events, because
	/// OnTrackingFound uses MainGob without checking Init.
	/// </summary>
	void Awake ()
	{
	}

	public void StartInit ()
	{
		Cname = gameObject.name;
		// FindChild yields null for a missing name, so the prefab, Ground and the four wheel
		// children are required, unlike the particle and audio containers.
		MainGob = transform.FindChild (Cname + "_prefab").gameObject;
		Ground = transform.FindChild("Ground").gameObject;
		
		frw = MainGob.transform.FindChild("frw").gameObject;
		flw = MainGob.transform.FindChild("flw").gameObject;
		brw = MainGob.transform.FindChild("brw").gameObject;
		blw = MainGob.transform.FindChild("blw").gameObject;
		
		Transform tempFindTrans = transform.FindChild ("particle");
		if (tempFindTrans) {
			MainPar = tempFindTrans.gameObject;
		}
		tempFindTrans = null;
		
		tempFindTrans = transform.FindChild ("audio");
		if (tempFindTrans) {
			MainAdu = tempFindTrans.gameObject;
			
			string goname;
			GameObject go;
			string[] fileArray;
			for (int i = 0; i < MainAdu.transform.childCount; i++) {
				go = MainAdu.transform.GetChild (i).gameObject;
				goname = go.name;
				// Names of up to two characters are narration tracks; only "cn" and "en" are kept.
				if (goname.Length<=2) {
					
					if(goname.Equals("cn"))
					{		
						ascn = go.audio;
					}
					else if(goname.Equals("en"))
					{
						asen = go.audio;
					}
				} else {
					// Other names must be "<group> <index>": "hd 2" fills ashd[2]. A name without
					// a space, or with an index beyond the array length, throws here; an unknown
					// group is skipped.
					fileArray = goname.Split (new char[]{' '});
					int index = System.Convert.ToInt32 (fileArray [1]);
					switch (fileArray [0]) {
					case "cc":
						ascc [index] = go.audio;
						break;
					case "dj":
						asdj [index] = go.audio;
						break;
					case "hd":
						ashd [index] = go.audio;
						break;
					case "djd":
						asdjd [index] = go.audio;
						break;
					}
				}
			}
		}


		//获取粒子集合
		if (MainPar) {
			// Every slot gets an empty list, so later code can read Count at any index without a
			// null check.
			pshd = new List<ParticleSystem>[4];
			pscc = new List<ParticleSystem>[2];
			psdj = new List<ParticleSystem>[4];
			psdjd = new List<ParticleSystem>[2];
			for (int i = 0; i < pscc.Length; i++) {
				pscc [i] = new List<ParticleSystem> ();
			}
			for (int i = 0; i < psdj.Length; i++) {
				psdj [i] = new List<ParticleSystem> ();
			}
			for (int i = 0; i < pshd.Length; i++) {
				pshd [i] = new List<ParticleSystem> ();
			}
			for (int i = 0; i < psdjd.Length; i++) {
				psdjd [i] = new List<ParticleSystem> ();
			}
			string goname;
			GameObject go;
			string[] fileArray;
			int index = 0;
			for (int i = 0; i < MainPar.transform.childCount; i++) {
				go = MainPar.transform.GetChild (i).gameObject;
				goname = go.name;
				// A child named "find" means the systems live inside the model itself, so they are
				// collected from MainGob's hierarchy instead.
				if (goname == "find") {
					FindParticleForMoved (MainGob);
					continue;
				}
				fileArray = goname.Split (new char[]{' '});
				index = System.Convert.ToInt32 (fileArray [1]);
				switch (fileArray [0]) {
				case "cc":
					pscc [index].Add (go.particleSystem);
					break;
				case "dj":			
					psdj [index].Add (go.particleSystem);
					break;
				case "hd":
					pshd [index].Add (go.particleSystem);
					break;
				case "djd":
					psdjd [index].Add (go.particleSystem);
					break;
				}
			}

			// Runs after every list is filled, because it records the baselines that ScaleParticle
			// indexes.
			InitControllParticle ();

		}


		// Counting stops at the first missing index: with "cc 0" and "cc 1" but no "cc 2", Clipcc
		// becomes 1. The "hd" count is capped by ashd.Length (4), which keeps both scene indices
		// inside the 4-slot hd and dj arrays when Update cycles through them.
		if (MainGob.animation != null) {
			MainGob.animation.Stop ();
			for(int i=0;i<8;i++)
			{
				if(null!=MainGob.animation.GetClip(Animations[0]+" "+i))
				{
					Clipcc=i;
				}else
				{
					break;
				}
			}
			for(int i=0;i<8;i++)
			{
				if(null!=MainGob.animation.GetClip(Animations[1]+" "+i))
				{
					Clipdj=i;
				}else
				{
					break;
				}
			}
			for(int i=0;i<ashd.Length;i++)
			{
				if(null!=MainGob.animation.GetClip(Animations[2]+" "+i))
				{
					Cliphd=i;
				}else
				{
					break;
				}
			}
		}

		SceneDjIndex = 0;
		SceneHdIndex = 0;
		Init = true;
	}
 
	/// <summary>
	/// Controls all audio.
	/// </summary>
	private void ControlAllAudio (bool play, bool isall)
	{
		// Stops every reaction, idle and entrance sound; the key-frame idle group stops only when
		// isall is true. Narration sources are left alone.
		for (int i = 0; i < ashd.Length; i++) {
			if (ashd [i]) {
				ashd [i].Stop ();
			}
		}	

		for (int i = 0; i < asdj.Length; i++) {
			if (asdj [i]) {
				asdj [i].Stop ();
			}
		}

		for (int i = 0; i < ascc.Length; i++) {
			if (ascc [i]) {
				ascc [i].Stop ();
			}
		}

		if (isall) {
			for (int i = 0; i < asdjd.Length; i++) {
				if (asdjd [i]) {
					asdjd [i].Stop ();
				}
			}
		}
	}
	
	/// <summary>
	/// OnTrackingFound and Update pass 0 or 1 here, depending on ControlGloble.soundEffectType;
	/// narration keeps its volume.
	/// </summary>
	private void ControlAllAudio (float volume)
	{
		for (int i = 0; i < ashd.Length; i++) {
			if (ashd [i]) {
				ashd [i].volume = volume;
			}
		}	
		
		for (int i = 0; i < asdj.Length; i++) {
			if (asdj [i]) {
				asdj [i].volume = volume;
			}
		}  
		
		for (int i = 0; i < ascc.Length; i++) {
			if (ascc [i]) {
				ascc [i].volume = volume;
			}
		}   
		
		for (int i = 0; i < asdjd.Length; i++) {
			if (asdjd [i]) {
				asdjd [i].volume = volume;
			}
		} 
	}
	/// <summary>
	/// Controls all animations.
	/// </summary>
	private void ControlAllAnimations (bool play)
	{
		// Only the false case acts. It stops all clips and resets the pose by sampling frame 0 of
		// "dj 0" and then "cc 0"; the entrance pose, sampled last, wins where both clips drive the
		// same property.
		if (MainGob.animation == null) {
			return;
		}
		if (!play) {
			MainGob.animation.wrapMode = WrapMode.Once;

			if (MainGob.animation.GetClipCount () > 0) {
				MainGob.animation.Stop ();
			}

			if (MainGob.animation.GetClip ("dj 0")) {
				MainGob.animation ["dj 0"].time = 0;
				MainGob.animation ["dj 0"].enabled = true;
				MainGob.animation.Sample ();
				MainGob.animation ["dj 0"].enabled = false;
			}
			if (MainGob.animation.GetClip ("cc 0")) {
				
				MainGob.animation ["cc 0"].time = 0;
				MainGob.animation ["cc 0"].enabled = true;
				MainGob.animation.Sample ();
				MainGob.animation ["cc 0"].enabled = false;
			}
			
		}
	}

	/// <summary>
	/// Depth-first walk: an object with a particle system is filed by its name and not searched
	/// further, since InitPar and ControllPar reach nested systems themselves. Any other object is
	/// searched recursively.
	/// </summary>
	private void FindParticleForMoved (GameObject obj)
	{
		int count = obj.transform.GetChildCount ();
		GameObject go;
		string gon;
		string[] ga;
		int gaindex = 0;
		for (int i = 0; i < count; i++) {
			go = obj.transform.GetChild (i).gameObject;
			if (go.particleSystem) {
				gon = go.name;
				ga = gon.Split (new char[]{' '});
				gaindex = System.Convert.ToInt32 (ga [1]);
				switch (ga [0]) {
				case "cc":			
					pscc [gaindex].Add (go.particleSystem);
					break;
				case "dj":			
					psdj [gaindex].Add (go.particleSystem);
					break;
				case "hd":
					pshd [gaindex].Add (go.particleSystem);
					break;
				case "djd":
					psdjd [gaindex].Add (go.particleSystem);
					break;
				}
			} else {
				FindParticleForMoved (go);
			}
		}
	}

	/// <summary>
	/// Records baselines in the order cc, dj, hd, djd, each system followed by its nested systems;
	/// ScaleParticle must walk in exactly this order or sizes land on the wrong systems. The idle
	/// groups loop; entrance and reaction play once.
	/// </summary>
	private void InitControllParticle ()
	{
		for (int i = 0; i < pscc.Length; i++) {
			for (int j = 0; j < pscc[i].Count; j++) {
				InitPar (pscc [i] [j], psSize, psSpeed, false);
			}
		}

		for (int i = 0; i < psdj.Length; i++) {
			for (int j = 0; j < psdj[i].Count; j++) {
				InitPar (psdj [i] [j], psSize, psSpeed, true);
			}
		}

		for (int i = 0; i < pshd.Length; i++) {
			for (int j = 0; j < pshd[i].Count; j++) {
				InitPar (pshd [i] [j], psSize, psSpeed, false);
			}
		}

		for (int i = 0; i < psdjd.Length; i++) {
			for (int j = 0; j < psdjd[i].Count; j++) {
				InitPar (psdjd [i] [j], psSize, psSpeed, true);
			}
		}
	}

	/// <summary>
	/// offer is the model scale: a recorded startSize of 0.5 with offer 2 gives 1.0.
	/// </summary>
	private void ScaleParticle (float offer)
	{
		parCtlindex = 0;
		if (pscc != null && psdj != null) {
			List<ParticleSystem> tempPar;
			for (int i = 0; i < pscc.Length; i++) {
				tempPar = pscc [i];
				for (int j = 0; j < tempPar.Count; j++) {
					ControllPar (tempPar [j], offer, psSize, psSpeed);
				}
			}

			for (int i = 0; i < psdj.Length; i++) {
				tempPar = psdj [i];
				for (int j = 0; j < tempPar.Count; j++) {
					ControllPar (tempPar [j], offer, psSize, psSpeed);
				}
			}

			for (int i = 0; i < pshd.Length; i++) {
				tempPar = pshd [i];
				for (int j = 0; j < tempPar.Count; j++) {
					ControllPar (tempPar [j], offer, psSize, psSpeed);
				}
			}

			for (int i = 0; i < psdjd.Length; i++) {
				tempPar = psdjd [i];
				for (int j = 0; j < tempPar.Count; j++) {
					ControllPar (tempPar [j], offer, psSize, psSpeed);
				}
			}
		}
	}

	/// <summary>
	/// Play(true) and Stop(true) include child systems, but loop is set only on the listed system.
	/// With isall false, the djd group keeps running while the others stop.
	/// </summary>
	private void ControlParticle (bool play, bool loop, bool isall)
	{
		if (pscc != null && psdj != null) {
			List<ParticleSystem> tempPar;
			for (int i = 0; i < pscc.Length; i++) {
				tempPar = pscc [i];
				for (int j = 0; j < tempPar.Count; j++) {
					tempPar [j].loop = loop;
					if (play) {
						tempPar [j].Play (true);
					} else {
						tempPar [j].Stop (true);
					}
				}
			}

			for (int i = 0; i < psdj.Length; i++) {
				tempPar = psdj [i];				
				for (int j = 0; j < tempPar.Count; j++) {
					tempPar [j].loop = loop;
					if (play) {
						tempPar [j].Play (true);
					} else {
						tempPar [j].Stop (true);
					}
				}
			}

			for (int i = 0; i < pshd.Length; i++) {
				tempPar = pshd [i];
				for (int j = 0; j < tempPar.Count; j++) {
					tempPar [j].loop = loop;
					if (play) {
						tempPar [j].Play (true);
					} else {
						tempPar [j].Stop (true);
					}
				}
			}

			if (isall) {
				for (int i = 0; i < psdjd.Length; i++) {
					tempPar = psdjd [i];				
					for (int j = 0; j < tempPar.Count; j++) {
						tempPar [j].loop = loop;
						if (play) {
							tempPar [j].Play (true);
						} else {
							tempPar [j].Stop (true);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Appends this system's start size and speed, then recurses into the direct children that have
	/// a particle system; a child without one is skipped along with its descendants.
	/// </summary>
	private void InitPar (ParticleSystem ps, List<float> size, List<float> speed, bool loop)
	{	
		size.Add (ps.startSize);

		speed.Add (ps.startSpeed);

		ps.loop = loop;
		int count = ps.transform.GetChildCount ();
		if (count > 0) {
			ParticleSystem psc;
			for (int i = 0; i < count; i++) {
				psc = ps.transform.GetChild (i).gameObject.particleSystem;
				if (!psc) continue;
				InitPar (psc, size, speed, loop);
			}
		}
	}

	private void ControllPar (ParticleSystem ps, float offer, List<float> size, List<float> speed)
	{
		// Consumes one baseline per system and advances the shared cursor, so this recursion must
		// visit systems in the same order as InitPar.
		ps.startSize = size [parCtlindex] * offer;
		
		ps.startSpeed = speed [parCtlindex] * offer;
		parCtlindex++;
		int count = ps.transform.GetChildCount ();
		if (count > 0) {
			ParticleSystem psc;
			for (int i = 0; i < count; i++) {
				psc = ps.transform.GetChild (i).gameObject.particleSystem;
				if (!psc) continue;
				ControllPar (psc, offer, size, speed);
			}
		}
	}

	/// <summary>
	/// Sets loop and play/stop on descendant systems only, not on ps itself.
	/// </summary>
	private void ControllPar (ParticleSystem ps, bool play, bool loop)
	{
		int count = ps.transform.GetChildCount ();
		if (count > 0) {
			ParticleSystem psc;
			for (int i = 0; i < count; i++) {
				psc = ps.transform.GetChild (i).gameObject.particleSystem;
				if (!psc) continue;
				psc.loop = loop;
				if (play) {
					psc.Play (true);
				} else {
					psc.Stop (true);
				}
				ControllPar (psc, play, loop);
			}
		}
	}
	
	#region 动作复位 视线切换 声音停止

	public void OnTrackingFound()
	{
		isFound = true;
		ControlGloble.IsFound = true;

		// Snapshot lets Update detect later changes; type 1 mutes the grouped sounds and type 0
		// sets them to full volume.
		ControlGloble.soundEffectTypeTemp = ControlGloble.soundEffectType;
		if (ControlGloble.soundEffectTypeTemp == 1) {
			ControlAllAudio(0);		
		} else if (ControlGloble.soundEffectTypeTemp == 0) {
			ControlAllAudio(1);
		}

		// The particles and the root take the shared ControlGloble.gobScale, so a pinch from an
		// earlier session carries over.
		ScaleParticle (ControlGloble.gobScale);
		transform.localScale = new Vector3 (ControlGloble.gobScale, ControlGloble.gobScale, ControlGloble.gobScale);
		SceneDjIndex = 0;
		SceneHdIndex = 0;
		isTestAniHd = false;

		// Caption is the object name for type 1, or the CardName entry keyed by that name for type
		// 0.
		if (ControlGloble.CwordsType == 1) { 
			ControlGloble.Cwords = Cname;
		}
		if (ControlGloble.CwordsType == 0) { 
			ControlGloble.Cwords = ControlGloble.CardName [Cname];
		}
		ControlGloble.CwordsTypeTemp = ControlGloble.CwordsType;

		// soundType 0 plays the Chinese narration, 1 the English one, and 2 neither.
		if (ControlGloble.soundType!=2) {
			if (ControlGloble.soundType == 0) {
				if (ascn) {
					ascn.Play ();
				}
			} else if (ControlGloble.soundType == 1) {
				if (asen) {
					asen.Play ();
				}
			} 
		}

		// An entrance sound plays once, and the idle sounds wait for Update to start them after
		// the entrance clip; without an entrance sound, the idle sounds loop at once.
		if (ascc [0]) {
			ascc [0].loop = false;
			ascc [0].Play ();
		} else {
			if (asdj [0]) {
				asdj [0].loop = true;
				asdj [0].Play ();
			}

			if (asdjd [0]) {
				asdjd [0].loop = true;
				asdjd [0].Play ();
			}
		}

		if (MainGob.animation) {

			// An entrance clip sets isTestAniCc, so Update switches to idle when it ends; without
			// one, the idle loop starts directly.
			if (MainGob.animation.GetClip ("cc 0")) {
				MainGob.animation.wrapMode = WrapMode.Once;
				MainGob.animation.Play ("cc 0");
				isTestAniCc = true;
				
			} else if (MainGob.animation.GetClip ("dj 0")) {
				MainGob.animation.wrapMode = WrapMode.Loop;
				MainGob.animation.CrossFade ("dj 0");
			}
		}

		// Only the first system of slot 0 is started in each group.
		if (pscc != null && pscc[0].Count > 0) {
			pscc [0][0].loop = false;
			pscc [0][0].Play (true);
			
		}
		if (psdjd != null && psdjd[0].Count > 0) {
			psdjd [0][0].loop = true;
			psdjd [0][0].Play (true);
		}
		if (psdj != null && psdj[0].Count > 0) {
			psdj [0][0].loop = true;
			psdj [0][0].Play (true);
		}

		HdTimeOut = false;
	}
	
	public void OnTrackingLost()
	{
		isFound = false; 
		ControlGloble.IsFound = false;
		
		IsTweening = false;//关掉位移
		IsTweeningAng = false;//关掉旋转
		// Skipped until StartInit has run, because these helpers use MainGob and the groups it
		// fills.
		if (Init) {
			ControlAllAnimations (false);
			ControlParticle (false, false, true);
			ControlAllAudio (false, true);
		}
	}

	#endregion

	#region 触发事件

	private void TouchDispose (bool istiger, RaycastHit rch)
	{
		// With two or more fingers down, the gesture is left to DoubleTouchControl.
		if (Input.touchCount >= 2) {
			return;
			
		}
		// A reaction starts only when none is running. If the "hd" clip for the index is missing,
		// isTestAniHd stays false and every tap replays the sounds and effects.
		if (!isTestAniHd) {
			if (MainGob.animation != null && MainGob.animation.GetClip ("hd " + SceneHdIndex)) {
				MainGob.animation.wrapMode = WrapMode.Once;
				MainGob.animation.CrossFade ("hd " + SceneHdIndex);
				isTestAniHd = true;
			}
			
			// Stops entrance, idle and reaction sounds and effects, but leaves the key-frame idle
			// group running.
			ControlAllAudio (false, false);
			ControlParticle (false, false, false);
			if (pshd != null && pshd[SceneHdIndex].Count > 0) {
				for (int i = 0; i < pshd[SceneHdIndex].Count; i++) {
					pshd [SceneHdIndex][i].loop = false;
					pshd [SceneHdIndex][i].Play (true);
				}
			}		
			if (ashd [SceneHdIndex] && !ashd [SceneHdIndex].isPlaying) {
				ashd [SceneHdIndex].Play ();
			}

			if (ControlGloble.soundType == 0) {
				if (ascn && !ascn.isPlaying) {
					ascn.Play ();
				}
			} else if (ControlGloble.soundType == 1) {
				if (asen && !asen.isPlaying) {
					asen.Play ();
				}
			}
		}

		if (istiger) {
		
			IsTweening = true;
			IsTweeningAng = true;
			TargetPoint = rch.point;
			TargetPoint.y = MainGob.transform.position.y;

			Vector3 pos = MainGob.transform.position;
			// MoveAngle is the yaw that points the car's local x axis, its driving direction, at
			// the target: a target along world +x gives about 0, one along world -z about 90.
			float tempzx = Mathf.Atan2 (pos.z - TargetPoint.z, pos.x - TargetPoint.x);
			float MoveAngle = 360 - (tempzx * PIs + 180);
			//总角度
			Quaternion tempqt = MainGob.transform.rotation;
			float ahd = tempqt.eulerAngles.y - MoveAngle;
			// Near yaw 0 the comparison wraps. At yaw 10 with MoveAngle 350, ahd is -340; since
			// |ahd| > 180, dir is 1 and the yaw falls through 0 to 350. Elsewhere the sign of ahd
			// alone decides.
			if (tempqt.eulerAngles.y <= 45 || tempqt.eulerAngles.y >= 315) {
				
				if (Mathf.Abs (ahd) > 180) {
					dir = 1;
				} else {
					dir = -1;
				}
			} else {
				
				if (ahd > 0) {
					dir = 1;
				} else {
					dir = -1;
				}
			}
		}
	}

	#endregion
	
	#region 运动控制
	void Update ()
	{	
		// While VELVOVIO_MainGUI.setting is non-zero, all per-frame work stops.
		if (VELVOVIO_MainGUI.setting != 0) {
			return;
		}
		if (isFound) {
			TechControl ();
	
			// Entrance finished: the looping idle clip 0 and the idle sounds take over. A tap
			// during the entrance clears isTestAniCc first, so this branch cannot override the
			// reaction.
			if (isTestAniCc && !MainGob.animation.isPlaying) {
				if (MainGob.animation.GetClip ("dj 0")) {
					MainGob.animation.wrapMode = WrapMode.Loop;
					MainGob.animation.CrossFade ("dj 0");
				}
				
				if (asdj [0]) {
					asdj [0].loop = true;
					asdj [0].Play ();
				}
				
				if (asdjd [0]) {
					asdjd [0].loop = true;
					asdjd [0].Play ();
				}
				isTestAniCc = false;
			}
			// Reaction finished: both indices advance and wrap after the last reaction clip, so
			// with Cliphd 2 the order is 0, 1, 2, 0. The idle clip, sounds and effects of the new
			// index then replace what was playing.
			if (isTestAniHd && !MainGob.animation.IsPlaying ("hd " + SceneHdIndex.ToString())) {
				isTestAniHd = false;
				SceneDjIndex++;
				SceneHdIndex++;
				if (SceneHdIndex > Cliphd) {
					SceneHdIndex = 0;
					SceneDjIndex = 0;
				}
				if (MainGob.animation.GetClip ("dj " + SceneDjIndex)) {
					MainGob.animation.wrapMode = WrapMode.Loop;
					MainGob.animation.CrossFade ("dj " + SceneDjIndex);
				}
				
				ControlAllAudio (false, false);
				ControlParticle (false, true, false);
				if (asdj [SceneDjIndex]) {
					asdj [SceneDjIndex].loop = true;
					asdj [SceneDjIndex].Play ();
				}
				if (psdj != null && psdj[SceneDjIndex].Count > 0) {
					for (int i = 0; i < psdj[SceneDjIndex].Count; i++) {
						psdj [SceneDjIndex][i].loop = true;					
						psdj [SceneDjIndex][i].Play (true);
					}
				}
			}

			DoubleTouchControl ();
			
			// Reapplied each frame because DoubleTouchControl may have changed gobScale.
			transform.localScale = new Vector3 (ControlGloble.gobScale, ControlGloble.gobScale, ControlGloble.gobScale);
			
			ScaleParticle (ControlGloble.gobScale);
			// Acts only when the shared setting changed since the last snapshot.
			if (ControlGloble.soundEffectTypeTemp != ControlGloble.soundEffectType) {
				if (ControlGloble.soundEffectType == 1) {
					ControlAllAudio (0);		
				} else if (ControlGloble.soundEffectType == 0) {
					ControlAllAudio (1);
				}
				
				ControlGloble.soundEffectTypeTemp = ControlGloble.soundEffectType;
			}
			
			if (ControlGloble.CwordsTypeTemp != ControlGloble.CwordsType) {
				if (ControlGloble.CwordsType == 1) { 
					ControlGloble.Cwords = Cname;
				}
				if (ControlGloble.CwordsType == 0) { 
					ControlGloble.Cwords = ControlGloble.CardName [Cname];
				}
				ControlGloble.CwordsTypeTemp = ControlGloble.CwordsType;
			}
			
			if (IsTweening) {
				MainGob.transform.Translate (Vector3.right * Speed * Time.deltaTime);
				//旋转车轮
				float andd = -800 * Time.deltaTime;
				frw.transform.Rotate (new Vector3 (0, 0, andd)); 
				flw.transform.Rotate (new Vector3 (0, 0, andd));
				brw.transform.Rotate (new Vector3 (0, 0, andd));
				blw.transform.Rotate (new Vector3 (0, 0, andd));
				
				Vector3 pos = MainGob.transform.position;
				if (IsTweeningAng) {//转向
					float tempzx = Mathf.Atan2 (pos.z - TargetPoint.z, pos.x - TargetPoint.x);
					float MoveAngle = 360 - (tempzx * PIs + 180);
					// Yaw moves AngSpeed degrees per second in the direction chosen at the tap.
					// The front wheels steer by ten times this frame's yaw change, so 140 deg/s at
					// 60 frames per second gives about 23 degrees.
					MainGob.transform.rotation = Quaternion.Euler (0, MainGob.transform.rotation.eulerAngles.y - AngSpeed * dir * Time.deltaTime, 0);					
					float ang = MainGob.transform.rotation.eulerAngles.y;		
					//前轮偏转
					Quaternion quat = frw.transform.localRotation;	
					quat.eulerAngles = new Vector3 (0, (ang - CarAng) * 10, quat.eulerAngles.z);
					frw.transform.localRotation = quat;
					
					quat = flw.transform.localRotation;	
					quat.eulerAngles = new Vector3 (0, (ang - CarAng) * 10, quat.eulerAngles.z);
					flw.transform.localRotation = quat;				
					CarAng = ang;			
					
					// MoveAngle is recomputed from the current position each frame; within 4.5
					// degrees of it, turning ends and the front wheels straighten.
					if (Mathf.Abs (MoveAngle - ang) <= 4.5f) {						
						quat = frw.transform.localRotation;	
						quat.eulerAngles = new Vector3 (0, 0, quat.eulerAngles.z);
						frw.transform.localRotation = quat;
						
						quat = flw.transform.localRotation;	
						quat.eulerAngles = new Vector3 (0, 0, quat.eulerAngles.z);
						flw.transform.localRotation = quat;	
						CarAng = 0;
						IsTweeningAng = false;
					}
					//角度结束重置前轮角度
				}
				// Driving stops within 2 units of the target, whether or not the turn has
				// finished.
				if (Vector3.Distance (pos, TargetPoint) <= 2) {
					IsTweening = false;
				}
			}
		}
	}

	/// <summary>
	/// Mouse counterpart of TechControl, with the same tap/hold logic but a drag factor of 50
	/// instead of 20.
	/// </summary>
	private void TechControlForWin ()
	{
		if (Input.GetMouseButtonDown (0)) {
			if (ControlGloble.GuiRectTest (ControlGloble.InputPosition ())) {
				return;
			}
		
			HdTimeOut = false;
			Invoke ("TestTimeOut", 0.3f);
		}
		
		if (Input.GetMouseButtonUp (0)) {
			if (ControlGloble.GuiRectTest (ControlGloble.InputPosition ())) {
				return;
			}

			// A release counts as a tap only when no touches are active and the 0.3 s hold timer
			// has not fired.
			if (Input.touchCount == 0 && !HdTimeOut) {
				CancelInvoke ("TestTimeOut");
				
				Ray ray2 = Camera.main.ScreenPointToRay (ControlGloble.InputPosition());
				
				RaycastHit rch;
				
				bool istiger = Ground.collider.Raycast (ray2, out rch, Mathf.Infinity);
				
				if (istiger) {
					if (isTestAniCc) {
						isTestAniCc = false;
					}
					TouchDispose (istiger, rch);
				}
			}
			TouchDown = false;
		}
		
		if (TouchDown) {
			TouchDownPos = ControlGloble.InputPosition ().x;
			
			transform.Rotate (Vector3.up, -(TouchDownPos - LastTouchDownPos) * Time.deltaTime * 50, Space.Self);
			ControlGloble.ModelAng = transform.localRotation.eulerAngles.y;
			LastTouchDownPos = TouchDownPos;
		} else {
			Vector3 quat = transform.localRotation.eulerAngles;
			quat.y = ControlGloble.ModelAng;
			transform.localRotation = Quaternion.Euler (quat);
		}
	}

	/// <summary>
	/// Reads the first touch. A release before TestTimeOut fires is a tap on the ground; after it
	/// fires, finger movement rotates the whole tracked object.
	/// </summary>
	private void TechControl ()
	{
		if (Input.touchCount > 0) {
			if (Input.GetTouch (0).phase == TouchPhase.Began) {
				if (ControlGloble.GuiRectTest (ControlGloble.InputPosition ())) {
					isCanalEvent = true;
					return;
				}
				isCanalEvent = false;
				HdTimeOut = false;
				Invoke ("TestTimeOut", 0.3f);
			} 
			if (Input.GetTouch (0).phase == TouchPhase.Ended) {
				if (isCanalEvent) {
					return;
				}
				if (!HdTimeOut) {
					CancelInvoke ("TestTimeOut");
					
					Ray ray2 = Camera.main.ScreenPointToRay (ControlGloble.InputPosition());
					
					RaycastHit rch;
					
					// Only the Ground collider is tested.
					bool istiger = Ground.collider.Raycast (ray2, out rch, Mathf.Infinity);
					
					if (istiger) {
						// Cleared so the entrance-finished branch in Update does not swap the
						// reaction for idle.
						if (isTestAniCc) {
							isTestAniCc = false;
						}
						TouchDispose (istiger, rch);
					}
				}
				TouchDown = false;
			}
		}
		
		// The turn is the horizontal finger movement since the last frame, times deltaTime times
		// 20: 30 pixels at deltaTime 0.016 turns by -9.6 degrees. When not dragging, the yaw is
		// forced back to ControlGloble.ModelAng each frame, so only a drag changes it.
		if (TouchDown) {
			TouchDownPos = ControlGloble.InputPosition ().x;
			
			transform.Rotate (Vector3.up, -(TouchDownPos - LastTouchDownPos) * Time.deltaTime * 20, Space.Self);
			ControlGloble.ModelAng = transform.localRotation.eulerAngles.y;
			LastTouchDownPos = TouchDownPos;
		} else {
			Vector3 quat = transform.localRotation.eulerAngles;
			quat.y = ControlGloble.ModelAng;
			transform.localRotation = Quaternion.Euler (quat);
		}
	}

	/// <summary>
	/// Runs through Invoke 0.3 s after a press unless the release cancels it; it marks the press as
	/// a hold and starts the drag at the current x, so rotation begins without a jump.
	/// </summary>
	private void TestTimeOut ()
	{
		HdTimeOut = true;
		TouchDown = true;
		LastTouchDownPos = TouchDownPos = ControlGloble.InputPosition ().x;
	}

	private void DoubleTouchControl ()
	{
		// Two fingers cancel any drag and mark the gesture as not a tap; the first two-finger
		// frame stores the finger distance and the current scale.
		if (Input.touchCount == 2) {
			TouchDown = false;
			HdTimeOut = true;
			if (!isDoubleTouch) {
				isDoubleTouch = true;
				doubleTouchDownDis = Vector2.Distance (Input.GetTouch (0).position, Input.GetTouch (1).position);
				ControlGloble.gobScaleTemp = ControlGloble.gobScale;
			}
		} else if (isDoubleTouch) {
			isDoubleTouch = false;
		}
		if (isDoubleTouch) {
			float doubleTouchNowDis = Vector2.Distance (Input.GetTouch (0).position, Input.GetTouch (1).position);
			doubleTouchNowDis -= doubleTouchDownDis;
			// Scale changes by 0.003 per pixel of spread and is clamped to 1..4: from 1, spreading
			// the fingers 200 pixels further gives 1.6.
			ControlGloble.gobScale = ControlGloble.gobScaleTemp + doubleTouchNowDis * 0.003f;
			ControlGloble.gobScale = Mathf.Clamp (ControlGloble.gobScale, 1, 4);
		}
	}
	#endregion

	public void OnGameOver ()
	{

	}
}
