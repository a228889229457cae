/*
 * Drives one image-tracked model: StartInit must run first, because it finds the model, audio and
 * particle children by their names and records base particle sizes and speeds. OnTrackingFound
 * scales the model and starts the "cc 0" intro, or the looping "dj 0" idle, with matching sound
 * and particles. While the target stays found, Update handles the input. A short tap on the
 * model's collider plays the next "hd N" clip with its sound, particles and ControlGloble.Cwords
 * caption; when that clip ends, the "dj N" loop for the next index starts. A held press rotates
 * the model, and a pinch sets ControlGloble.gobScale. Rotation, scale, language and sound settings
 * are shared through static ControlGloble fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ControlImageTargetQ : MonoBehaviour, ControlImageTargetIn
{	
	#region private && public menabers

		#region private
			/// <summary>
			/// StartInit sets this to the child named Cname + "_prefab"; its Animation and Collider
			/// are used by most methods below.
			/// </summary>
			private GameObject MainGob;
			private GameObject MainPar;
			private GameObject MainAdu;

			/// <summary>
			/// Each array slot holds the particle systems whose child name ends in that index, for
			/// example "hd 2" goes to pshd[2]. The arrays are only created when a
			/// "&lt;Cname&gt;_particle" child exists, so most particle code checks them for null.
			/// </summary>
			private List<ParticleSystem>[] pshd;
			private List<ParticleSystem>[] pscc;
			private List<ParticleSystem>[] psdj;
			private List<ParticleSystem>[] psdjd;

			/// <summary>
			/// isTestAniHd stays true while an "hd" clip plays; it blocks new taps, and Update
			/// advances the scene when it turns false. isTestAniCc marks the "cc 0" intro, which
			/// Update replaces with the "dj 0" loop once it finishes.
			/// </summary>
			private bool isTestAniHd;
			private bool isTestAniCc;

			private int ClipAniHdIndex;
			
			private AudioSource asen;
			private AudioSource ascn;

			/// <summary>
			/// Init guards OnTrackingLost against calls made before StartInit has filled the
			/// fields.
			/// </summary>
			private bool isFound;
			private bool Init;

			//Double Touch
			private bool isDoubleTouch;
			/// <summary>
			/// Finger distance when the pinch began; the new scale is derived from the change
			/// against it.
			/// </summary>
			private float doubleTouchDownDis;
			/// <summary>
			/// Clip-name prefixes; clips are looked up as prefix + " " + index, such as "cc 0".
			/// </summary>
			private string[] Animations = {"cc", "dj", "hd"};
		#endregion

	#endregion

	#region String
		private string Cname = string.Empty;
	#endregion
	
	#region Float
		/// <summary>
		/// Base startSpeed and startSize of every registered particle system, appended in the order
		/// InitPar visits them; ScaleParticle reads them back by position.
		/// </summary>
		private List<float> psSpeed = new List<float>();
		private List<float> psSize = new List<float>();

	#endregion

	#region Int
		//Hd Animation Index
		private int Clipcc = -1;
		/// <summary>
		/// Clipdj and Cliphd, like Clipcc, hold the highest index N for which clips "&lt;prefix&gt;
		/// 0" to "&lt;prefix&gt; N" all exist, or -1 when "&lt;prefix&gt; 0" is missing.
		/// </summary>
		private int Clipdj = -1;
		private int Cliphd = -1;

		//Global Animation Type
		private int AnimationType = 0;

		//Scene Control Values
		private int SceneDjIndex = 0;
		/// <summary>
		/// SceneDjIndex and SceneHdIndex move together; each is reset to 0 whenever SceneHdIndex
		/// passes Cliphd.
		/// </summary>
		private int SceneHdIndex = 0;

		//Control PS
		private int parCtlindex = 0;
	#endregion

	#region Bool
		//Hd Animation TimeOut index	
		private bool HdTimeOut = false;

		//gesture values
		private bool TouchDown = false;
		
		//Touch Point X
		private float TouchDownPos = 0.0f;
		/// <summary>
		/// TouchDownPos and LastTouchDownPos hold the pointer x of this frame and the previous one;
		/// their difference drives the drag rotation.
		/// </summary>
		private float LastTouchDownPos = 0.0f;

		//Whether is Touch Gui Button
		private bool isCanalEvent = false;
	#endregion

	#region Object

		/// <summary>
		/// Sources are filled from "audio" children named "&lt;kind&gt; &lt;index&gt;"; the index
		/// must be below the array length, e.g. "hd 3" fits but "cc 2" does not.
		/// </summary>
		private AudioSource[] ashd = new AudioSource[4];
		private AudioSource[] ashdc = new AudioSource[4];
		private AudioSource[] ascc = new AudioSource[2];
		private AudioSource[] asdj = new AudioSource[4];
		private AudioSource[] asdjd = new AudioSource[2];

	#endregion


	#region tech
		
		#region Awake call	
			void Awake () {
	
			}
		#endregion

		#region Init Menbers
		/// <summary>
		/// Builds all lookups from the child hierarchy and must be called before the tracking
		/// callbacks and Update can work. A child named Cname + "_prefab" is required; the
		/// "_particle" and "audio" children are optional.
		/// </summary>
		public void StartInit()
		{
			Cname = gameObject.name;
			MainGob = transform.FindChild(Cname + "_prefab").gameObject;	
			Transform temp = transform.FindChild(Cname + "_particle");
			if(temp)
				MainPar = temp.gameObject;	
			temp = null;
			// Reused for the "audio" lookup.
			temp = transform.FindChild("audio");
			if(temp)
			{
				MainAdu = temp.gameObject;
				GameObject gotemp;
				string Scname;
				for(int i = 0; i < MainAdu.transform.childCount; i++)
				{
					gotemp = MainAdu.transform.GetChild(i).gameObject;
					Scname = gotemp.name;
					// Names longer than two characters are parsed as "<kind> <index>" split on one
					// space; kinds outside the switch are ignored. Two-character names are matched
					// as the "cn" and "en" voice sources.
					if(Scname.Length > 2)
					{
						string[] Sc = Scname.Split(new char[]{' '});
						int thisAniIndex = Convert.ToInt32(Sc[1]);
						//  cc
						//  dj
						//  djd
						//  hd
						//  hdc
						switch (Sc[0])
						{
						case "cc":
							ascc[thisAniIndex] = gotemp.audio;
							break;
						case "dj":
							asdj[thisAniIndex] = gotemp.audio;
							break;
						case "hd":
							ashd[thisAniIndex] = gotemp.audio;
							break;
						case "hdc":
							ashdc[thisAniIndex] = gotemp.audio;
							break;
						case "djd":
							asdjd[thisAniIndex] = gotemp.audio;
							break;
						default:
							break;
						}
					}
					else
					{
						if(Scname.Equals("cn"))
						{
							ascn = gotemp.audio;
						}
						else if(Scname.Equals("en"))
						{
							asen = gotemp.audio;
						}
					}
				}
			}
			// Particle handling is set up only when the particle container exists, so pscc and the
			// other arrays stay null otherwise.
			if(MainPar)
			{
				pshd = new List<ParticleSystem>[4];
				pscc = new List<ParticleSystem>[2];
				psdj = new List<ParticleSystem>[4];
				psdjd = new List<ParticleSystem>[2];

				for(int i = 0; i < pscc.Length; i++)
				{
					pscc[i] = new List<ParticleSystem>();
				}
				for(int i = 0; i < psdj.Length; i++)
				{
					psdj[i] = new List<ParticleSystem>();
				}
				for(int i = 0; i < pshd.Length; i++)
				{
					pshd[i] = new List<ParticleSystem>();
				}
				for(int i = 0; i < psdjd.Length; i++)
				{
					psdjd[i] = new List<ParticleSystem>();
				}
				GameObject gotemp;
				string Scname;
				int index = 0;
				for(int i = 0; i < MainPar.transform.childCount; i++)
				{
					gotemp = MainPar.transform.GetChild(i).gameObject;
					Scname = gotemp.name;
				
					// A child named "find" makes the model's own hierarchy be searched too, so
					// particle systems nested inside the model are registered as well.
					if(Scname == "find")
					{
						FindParticleForMoved(MainGob);
					}
					else
					{
						string[] Sc = Scname.Split(new char[]{' '});
						index = Convert.ToInt32(Sc[1]);
						//  cc
						//  dj
						//  djd
						//  hd
						switch (Sc[0])
						{
						case "cc":
							pscc[index].Add(gotemp.particleSystem);
							break;
						case "dj":
							psdj[index].Add(gotemp.particleSystem);
							break;
						case "hd":
							pshd[index].Add(gotemp.particleSystem);
							break;
						case "djd":
							psdjd[index].Add(gotemp.particleSystem);
							break;
						default:
							break;
						}
					}
				}
				// Runs only after every list is filled, so the base values are recorded in the
				// same order that ScaleParticle walks later.
				InitControllParticle();
			}

			// Stops any autoplay and counts the consecutive clips of each kind. For example, clips
			// "hd 0", "hd 1" and "hd 2" give Cliphd = 2, and a missing "hd 1" would stop the count
			// at 0.
			if(MainGob.animation != null)
			{
				MainGob.animation.Stop();
				
				for(int i = 0; i < 8; i++)
				{
					if(null != MainGob.animation.GetClip(Animations[0] + " " + i.ToString()))
					{
						Clipcc = i;
					}
					else
					{
						break;
					}
				}
				
				for(int i = 0; i < 8; i++)
				{
					if(null != MainGob.animation.GetClip(Animations[1] + " " + i.ToString()))
					{
						Clipdj = i;
					}
					else
					{
						break;
					}
				}
				// The hd count is capped at ashd.Length (4), so SceneHdIndex stays within ashd,
				// ashdc and pshd.
				for(int i = 0; i < ashd.Length; i++)
				{
					if(null != MainGob.animation.GetClip(Animations[2] + " " + i.ToString()))
					{
						Cliphd = i;
					}
					else
					{
						break;
					}
				}
			}
			// Restarts the scene sequence at index 0 and marks setup as done.
			SceneDjIndex = 0;
			SceneHdIndex = 0;
			Init = true;
		}
		#endregion

		#region Control
		
		#region Audio
		
		/// <summary>
		/// Stops every assigned hd, hdc, dj and cc source, and the djd sources too when isall is
		/// true; empty slots fail Unity's object test and are skipped.
		/// </summary>
		private void ControlAllAudio(bool play,bool isall)
		{
			for(int i = 0; i < ashd.Length; i++)
			{	
				if(ashd[i])
					ashd[i].Stop();
			}
			for(int i = 0; i < ashdc.Length; i++)
			{	
				if(ashdc[i])
					ashdc[i].Stop();
			}
			for(int i = 0; i < asdj.Length; i++)
			{	
				if(asdj[i])
					asdj[i].Stop();
			}
			for(int i = 0; i < ascc.Length; i++)
			{	
				if(ascc[i])
					ascc[i].Stop();
			}
			if(isall)
			{
				for(int i = 0; i < asdjd.Length; i++)
				{	
					if(asdjd[i])
						asdjd[i].Stop();
				}
			}
		}
		/// <summary>
		/// Applies volume only to the dj, cc and djd sources; the hd, hdc, cn and en sources keep
		/// their own volume.
		/// </summary>
		private void ControlAllAudio(float volume)
		{
			for(int i = 0; i < asdj.Length; i++)
			{	
				if(asdj[i])
					asdj[i].volume = volume;
			}
			for(int i = 0; i < ascc.Length; i++)
			{	
				if(ascc[i])
					ascc[i].volume = volume;
			}
			for(int i = 0; i < asdjd.Length; i++)
			{	
				if(asdjd[i])
					asdjd[i].volume = volume;
			}
		}
		#endregion

		#region Particles
		
		/// <summary>
		/// With play false, stops all clips and puts the model back to its first-frame pose. Each
		/// clip is enabled at time 0, sampled and disabled again. "cc 0" is sampled last, so its
		/// pose wins for any property that both clips animate.
		/// </summary>
		private void ControlAllAnimations(bool play)
		{
			if(MainGob.animation == null)
			{
				return;
			}
			
			if(!play)
			{
				
				MainGob.animation.wrapMode = WrapMode.Once;
				
				if(MainGob.animation.GetClipCount() > 0)
				{
					MainGob.animation.Stop();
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
		
		#endregion
		
		#endregion
		
		#region PS						

		/// <summary>
		/// Walks obj's hierarchy depth first. A child that has a ParticleSystem is filed by its
		/// "&lt;kind&gt; &lt;index&gt;" name, and its children are not searched. A child without
		/// one is searched further.
		/// </summary>
		private void FindParticleForMoved(GameObject obj)
		{
			int Chindcount = obj.transform.GetChildCount();
			GameObject gotemp;
			string Scname;
			int index = 0;
			for(int i = 0; i < Chindcount ; i++)
			{
				gotemp = obj.transform.GetChild(i).gameObject;
				if(gotemp.particleSystem)
				{
					Scname = gotemp.name;
					string[] Sc = Scname.Split(new char[]{' '});
					index = Convert.ToInt32(Sc[1]);
					switch (Sc[0])
					{
					case "cc":
						pscc[index].Add(gotemp.particleSystem);
						break;
					case "dj":
						psdj[index].Add(gotemp.particleSystem);
						break;
					case "hd":
						pshd[index].Add(gotemp.particleSystem);
						break;
					case "djd":
						psdjd[index].Add(gotemp.particleSystem);
						break;
					default:
						break;
					}
				}
				else
				{
					FindParticleForMoved(gotemp);;
				}
			}
		}
		
		#endregion

		#region Particle Moved
	
			/// <summary>
			/// Records base size and speed for every system and its particle-system descendants in
			/// a fixed order: cc, dj, hd, then djd. dj and djd systems are set to loop, cc and hd
			/// systems to play once.
			/// </summary>
			private void InitControllParticle()
			{
				List<ParticleSystem> temppar;
				for(int j = 0; j < pscc.Length; j++)
				{
					temppar = pscc[j];
					for(int i = 0; i < temppar.Count; i++)
					{
						InitPar(temppar[i],psSize,psSpeed,false);
					}

				}
				for(int j = 0; j < psdj.Length; j++)
				{
					temppar = psdj[j];
					for(int i = 0; i < temppar.Count; i++)
					{
						InitPar(temppar[i],psSize,psSpeed,true);
					}
				}
				
				for(int j = 0; j < pshd.Length; j++)
				{
					temppar = pshd[j];
					for(int i = 0; i < temppar.Count; i++)
					{
						InitPar(temppar[i],psSize,psSpeed,false);
					}
				}
				for(int j = 0; j < psdjd.Length; j++)
				{
					temppar = psdjd[j];
					for(int i = 0; i < temppar.Count; i++)
					{
						InitPar(temppar[i],psSize,psSpeed,true);
					}
				}
			}

			/// <summary>
			/// Sets each system's startSize and startSpeed to base × offer, using the cursor reset
			/// here to pair each system with its recorded base. Because the bases are kept, calling
			/// this every frame does not compound. For example, base size 0.5 with offer 2 gives
			/// 1.0 each time. The walk order must stay the same as in InitControllParticle.
			/// </summary>
			private void ScaleParticle(float offer)
			{
				parCtlindex = 0;
				if(pscc != null && psdj != null)
				{
					List<ParticleSystem> temppar;
					for(int j = 0; j < pscc.Length; j++)
					{
						temppar = pscc[j];
						for(int i = 0; i < temppar.Count; i++)
						{
							ControllPar(temppar[i],offer,psSize,psSpeed);
						}
						
					}
					for(int j = 0; j < psdj.Length; j++)
					{
						temppar = psdj[j];
						for(int i = 0; i < temppar.Count; i++)
						{
							ControllPar(temppar[i],offer,psSize,psSpeed);
						}
					}
					
					for(int j = 0; j < pshd.Length; j++)
					{
						temppar = pshd[j];
						for(int i = 0; i < temppar.Count; i++)
						{
							ControllPar(temppar[i],offer,psSize,psSpeed);
						}
					}
					for(int j = 0; j < psdjd.Length; j++)
					{
						temppar = psdjd[j];
						for(int i = 0; i < temppar.Count; i++)
						{
							ControllPar(temppar[i],offer,psSize,psSpeed);
						}
					}
				}
			}
			#region PS

				/// <summary>
				/// Sets loop and plays or stops, with children, every system in the cc, dj and hd
				/// lists; djd systems are touched only when isall is true, so the djd layer can
				/// keep running across scene changes.
				/// </summary>
				private void ControlParticle(bool play,bool loop,bool isall)
				{
					if(pscc != null && psdj != null)
					{
						List<ParticleSystem> temppar;
						for(int j = 0; j < pscc.Length; j++)
						{
							temppar = pscc[j];
							for(int i = 0; i < temppar.Count; i++)
							{
								temppar[i].loop = loop;
								if(play)
								{
									temppar[i].Play(true);
								}
								else
								{
									temppar[i].Stop(true);	
								}
							}
							
						}
						for(int j = 0; j < psdj.Length; j++)
						{
							temppar = psdj[j];
							for(int i = 0; i < temppar.Count; i++)
							{
								temppar[i].loop = loop;
								if(play)
								{
									temppar[i].Play(true);
								}
								else
								{
									temppar[i].Stop(true);	
								}

							}
						}

						for(int j = 0; j < pshd.Length; j++)
						{
							temppar = pshd[j];
							for(int i = 0; i < temppar.Count; i++)
							{
								temppar[i].loop = loop;
								if(play)
								{
									temppar[i].Play(true);
								}
								else
								{
									temppar[i].Stop(true);	
								}
							}
						}
						if(isall)
						{
							for(int j = 0; j < psdjd.Length; j++)
							{
								temppar = psdjd[j];
								for(int i = 0; i < temppar.Count; i++)
								{
									temppar[i].loop = loop;
									if(play)
									{
										temppar[i].Play(true);
									}
									else
									{
										temppar[i].Stop(true);	
									}
								}
							}
						}

					}
				}

				/// <summary>
				/// Recurses only into direct children that carry a ParticleSystem; a child without
				/// one ends that branch. ControllPar below walks the tree the same way, so both
				/// walks reach the same systems in the same order.
				/// </summary>
				private void InitPar(ParticleSystem ps,List<float> size,List<float> speed,bool loop)
				{
					size.Add(ps.startSize);
					speed.Add(ps.startSpeed);
					ps.loop = loop;
					int Chindcount = ps.gameObject.transform.GetChildCount();
					if (Chindcount > 0)
					{
						for(int i = 0; i < Chindcount; i++)
						{
							ParticleSystem childps = ps.gameObject.transform.GetChild(i).gameObject.particleSystem;
							if(!childps) continue;
							InitPar(childps,size,speed,loop);
						}
					}
				}
				/// <summary>
				/// Consumes one entry of the recorded bases per system visited; parCtlindex must be
				/// reset before each full pass.
				/// </summary>
				private void ControllPar(ParticleSystem ps,float offer,List<float> size,List<float> speed)
				{
					ps.startSize = size[parCtlindex] * offer;
					ps.startSpeed = speed[parCtlindex] * offer;
					parCtlindex++;
					int Chindcount = ps.gameObject.transform.GetChildCount();
					if (Chindcount > 0)
					{
						for(int i = 0; i < Chindcount; i++)
						{
							ParticleSystem childps = ps.gameObject.transform.GetChild(i).gameObject.particleSystem;
							if(!childps) continue;
							ControllPar(childps,offer,size,speed);
						}
					}
				}
				/// <summary>
				/// Applies loop and play/stop to ps's particle-system descendants, but not to ps
				/// itself.
				/// </summary>
				private void ControllPar(ParticleSystem ps,bool play,bool loop)
				{
					
					int Chindcount = ps.gameObject.transform.GetChildCount();
					if (Chindcount > 0)
					{
						for(int i = 0; i < Chindcount; i++)
						{
							ParticleSystem childps = ps.gameObject.transform.GetChild(i).gameObject.particleSystem;
							if(!childps) continue;
							childps.loop = loop;
							if(play)
							{
								childps.Play(true);
							}
							else
							{
								childps.Stop(true);
							}
							ControllPar(childps,play,loop);
						}
					}
				}
				
			#endregion

		#endregion
		
		#region Game Tech

		//===========================================
		public void OnTrackingFound()
		{
			// The sound-effect mode is copied into a temp copy, so Update only reapplies volume
			// when the setting changes later: mode 1 mutes, mode 0 plays at full volume.
			isFound = true;
			ControlGloble.IsFound = true;
			ControlGloble.soundEffectTypeTemp = ControlGloble.soundEffectType;
			if(ControlGloble.soundEffectTypeTemp == 1)
			{
				ControlAllAudio(0);
			}
			else if(ControlGloble.soundEffectTypeTemp == 0)
			{
				ControlAllAudio(1);
			}
			ControlGloble.Cwords = string.Empty;
			// Applies the shared scale to particles and transform, then restarts the scene at
			// index 0 with no hd clip active.
			ScaleParticle(ControlGloble.gobScale);
			transform.localScale = new Vector3(ControlGloble.gobScale,ControlGloble.gobScale,ControlGloble.gobScale);

			SceneDjIndex = 0;
			SceneHdIndex = 0;
			isTestAniHd = false;


			// When a "cc 0" sound exists it plays once, and the looping dj/djd sounds start later
			// in Update, after the intro clip ends. Otherwise the loops start now.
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
			
			if(MainGob.animation)
			{
				if(MainGob.animation.GetClip("cc 0"))
				{
					MainGob.animation.wrapMode = WrapMode.Once;
					MainGob.animation.Play("cc 0");
					isTestAniCc = true;
				}
				else if(MainGob.animation.GetClip("dj 0"))
				{
					MainGob.animation.wrapMode = WrapMode.Loop;
					MainGob.animation.CrossFade("dj 0");
				}
			}

			// Only the first system in slot 0 of each list is started here. pscc[0] and the others
			// exist whenever their array does.
			if(pscc != null && pscc[0].Count > 0)
			{
				pscc[0][0].loop = false;
				pscc[0][0].Play(true);
			}
			if(psdjd != null && psdjd[0].Count > 0)
			{
				psdjd[0][0].loop = true;
				psdjd[0][0].Play(true);
			}
			if(psdj != null && psdj[0].Count > 0)
			{
				psdj[0][0].loop = true;
				psdj[0][0].Play(true);
			}
			HdTimeOut = false;
		}
		//===========================================
		public void OnTrackingLost()
		{
			isFound = false;
			ControlGloble.IsFound = false;
			
			// Resets the pose and stops all particles and audio, including the djd layer.
			if(Init)
			{
				ControlAllAnimations(false);
				ControlParticle(false,false,true);
				ControlAllAudio(false,true);
			}
		}
	
		#endregion

	#endregion

	/// <summary>
	/// Handles a tap on the model. Nothing happens while an hd clip is still playing. Otherwise the
	/// clip for SceneHdIndex starts, if it exists, and the caption is set from the card arrays
	/// chosen by Cname and CwordsType. Then the cc, dj and hd sound and particles are stopped, and
	/// the hd particles and voice for this index start.
	/// </summary>
	private void TouchDispose()
	{
		// Two or more touches are left to the pinch handling.
		if(Input.touchCount >= 2)
		{
			return;
		}
		if(!isTestAniHd)
		{
			if(MainGob.animation != null)
			{
				if(MainGob.animation.GetClip("hd " + SceneHdIndex))
				{
					MainGob.animation.wrapMode = WrapMode.Once;
					MainGob.animation.CrossFade("hd " + SceneHdIndex);
					isTestAniHd = true;
					ControlGloble.CwordsTypeTemp = ControlGloble.CwordsType;
					// CwordsType 1 selects the En caption arrays and 0 the Cn ones. Its current
					// value is copied into CwordsTypeTemp, so Update can notice a language switch
					// during the clip.
					if(ControlGloble.CwordsType == 1)
					{

						if(Cname == "Q1" )
						{
							ControlGloble.Cwords = ControlGloble.CardTalkNameEn1[SceneHdIndex];
						}
						else if(Cname == "Q2")
						{
							ControlGloble.Cwords = ControlGloble.CardTalkNameEn2[SceneHdIndex];
						}
						else if(Cname == "Q3")
						{
							ControlGloble.Cwords = ControlGloble.CardTalkNameEn3[SceneHdIndex];
						}
						else if(Cname == "Q4")
						{
							ControlGloble.Cwords = ControlGloble.CardTalkNameEn4[SceneHdIndex];
						}
						else if(Cname == "Q5")
						{
							ControlGloble.Cwords = ControlGloble.CardTalkNameEn5[SceneHdIndex];
						}
						else if(Cname == "Q6")
						{
							ControlGloble.Cwords = ControlGloble.CardTalkNameEn6[SceneHdIndex];
						}
					}
					else if(ControlGloble.CwordsType == 0)
					{
						if(Cname == "Q1" )
						{
							ControlGloble.Cwords = ControlGloble.CardTalkNameCn1[SceneHdIndex];
						}
						else if(Cname == "Q2")
						{
							ControlGloble.Cwords = ControlGloble.CardTalkNameCn2[SceneHdIndex];
						}
						else if(Cname == "Q3")
						{
							ControlGloble.Cwords = ControlGloble.CardTalkNameCn3[SceneHdIndex];
						}
						else if(Cname == "Q4")
						{
							ControlGloble.Cwords = ControlGloble.CardTalkNameCn4[SceneHdIndex];
						}
						else if(Cname == "Q5")
						{
							ControlGloble.Cwords = ControlGloble.CardTalkNameCn5[SceneHdIndex];
						}
						else if(Cname == "Q6")
						{
							ControlGloble.Cwords = ControlGloble.CardTalkNameCn6[SceneHdIndex];
						}
					}
				}
			}
			// djd audio and particles are excluded from these stops.
			ControlAllAudio(false,false);
			ControlParticle(false,false,false);
			if(pshd != null && pshd[SceneHdIndex].Count > 0)
			{
				for(int i = 0; i < pshd[SceneHdIndex].Count ; i++)
				{
					pshd[SceneHdIndex][i].loop = false;
					pshd[SceneHdIndex][i].Play(true);
				}
			}
			// soundType 0 plays the hdc clip and 1 the hd clip; 2 plays neither. A clip that is
			// already playing is not restarted.
			if(ControlGloble.soundType != 2)
			{
				if(ControlGloble.soundType == 0)
				{
					if(ashdc[SceneHdIndex])
					{
						if(!ashdc[SceneHdIndex].isPlaying)
							ashdc[SceneHdIndex].Play();
					}
				}
				else if(ControlGloble.soundType == 1)
				{
					if(ashd[SceneHdIndex])
					{
						if(!ashd[SceneHdIndex].isPlaying)
							ashd[SceneHdIndex].Play();
					}
				}
			}
			if(ControlGloble.soundType == 0)
			{
				if(ascn)
				{
					if(!ascn.isPlaying)
						ascn.Play();
				}
			}
			else if(ControlGloble.soundType == 1)
			{
				if(asen)
				{
					if(!asen.isPlaying)
						asen.Play();
				}
			}
		}
	}
			
	/// <summary>
	/// Runs only while tracking is found and VELVOVIO_MainGUI.setting is 0. The order inside is
	/// fixed: input, intro handoff, hd progress, pinch, then the scale and volume settings.
	/// </summary>
	private void Update()
	{
		if(VELVOVIO_MainGUI.setting != 0)
		{
			return;
		}
		if(isFound)
		{
			TechControl();

			// Once the intro stops, the idle loop and its dj/djd sounds start. A tap clears
			// isTestAniCc first, so the hd sequence takes over instead.
			if(isTestAniCc)
			{
				if(!MainGob.animation.isPlaying)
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
			}

			if(isTestAniHd)
			{
				// Updates the caption while the clip plays if the language setting has changed.
				if(ControlGloble.CwordsTypeTemp != ControlGloble.CwordsType)
				{
					if(ControlGloble.CwordsType == 1)
					{
						
						if(Cname == "Q1" )
						{
							ControlGloble.Cwords = ControlGloble.CardTalkNameEn1[SceneHdIndex];
						}
						else if(Cname == "Q2")
						{
							ControlGloble.Cwords = ControlGloble.CardTalkNameEn2[SceneHdIndex];
						}
						else if(Cname == "Q3")
						{
							ControlGloble.Cwords = ControlGloble.CardTalkNameEn3[SceneHdIndex];
						}
						else if(Cname == "Q4")
						{
							ControlGloble.Cwords = ControlGloble.CardTalkNameEn4[SceneHdIndex];
						}
						else if(Cname == "Q5")
						{
							ControlGloble.Cwords = ControlGloble.CardTalkNameEn5[SceneHdIndex];
						}
						else if(Cname == "Q6")
						{
							ControlGloble.Cwords = ControlGloble.CardTalkNameEn6[SceneHdIndex];
						}
					}
					else if(ControlGloble.CwordsType == 0)
					{
						if(Cname == "Q1" )
						{
							ControlGloble.Cwords = ControlGloble.CardTalkNameCn1[SceneHdIndex];
						}
						else if(Cname == "Q2")
						{
							ControlGloble.Cwords = ControlGloble.CardTalkNameCn2[SceneHdIndex];
						}
						else if(Cname == "Q3")
						{
							ControlGloble.Cwords = ControlGloble.CardTalkNameCn3[SceneHdIndex];
						}
						else if(Cname == "Q4")
						{
							ControlGloble.Cwords = ControlGloble.CardTalkNameCn4[SceneHdIndex];
						}
						else if(Cname == "Q5")
						{
							ControlGloble.Cwords = ControlGloble.CardTalkNameCn5[SceneHdIndex];
						}
						else if(Cname == "Q6")
						{
							ControlGloble.Cwords = ControlGloble.CardTalkNameCn6[SceneHdIndex];
						}
					}
					ControlGloble.CwordsTypeTemp = ControlGloble.CwordsType;
				}
				// When the hd clip ends, the scene advances. With Cliphd = 2, after "hd 2" the
				// index becomes 3 > 2 and both indices wrap to 0, so "dj 0" loops next. The cc, dj
				// and hd systems are stopped with loop set to true, and then only the new dj slot
				// is restarted.
				if(!MainGob.animation.IsPlaying("hd " + SceneHdIndex.ToString()))
				{
					isTestAniHd = false;
					SceneDjIndex++;
					SceneHdIndex++;
					if(SceneHdIndex > Cliphd)
					{
						SceneHdIndex = 0;
						SceneDjIndex = 0;
					}
					if(MainGob.animation.GetClip("dj "+ SceneDjIndex))
					{
						MainGob.animation.wrapMode = WrapMode.Loop;
						MainGob.animation.CrossFade("dj "+ SceneDjIndex);
					}
					ControlAllAudio(false,false);
					ControlParticle(false,true,false);
					if(asdj[SceneDjIndex])
					{	
						asdj[SceneDjIndex].loop = true;
						asdj[SceneDjIndex].Play();
					}
					if(psdj != null && psdj[SceneDjIndex].Count > 0)
					{
						for(int i = 0; i < psdj[SceneDjIndex].Count ; i++)
						{
							psdj[SceneDjIndex][i].loop = true;
							psdj[SceneDjIndex][i].Play(true);
						}
					}
					ControlGloble.Cwords = string.Empty;
				}
			}
			// Pinch runs after TechControl in the same frame; the scale it sets is applied right
			// below.
			DoubleTouchControl();
			transform.localScale = new Vector3(ControlGloble.gobScale,ControlGloble.gobScale,ControlGloble.gobScale);
			ScaleParticle(ControlGloble.gobScale);
			// Reapplies volume only when the effect mode differs from the value last applied.
			if(ControlGloble.soundEffectTypeTemp != ControlGloble.soundEffectType)
			{
				if(ControlGloble.soundEffectType == 1)
				{
					ControlAllAudio(0f);
				}
				else if(ControlGloble.soundEffectType == 0)
				{
					ControlAllAudio(1f);
				}
				ControlGloble.soundEffectTypeTemp = ControlGloble.soundEffectType;
			}
		}
	}
	//===================================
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
		if(Input.GetMouseButtonUp(0) )
		{
			if(ControlGloble.GuiRectTest(ControlGloble.InputPosition()))
			{
				return;
			}
			// A release counts as a tap only when no touches are active and the hold timer has not
			// fired.
			if(Input.touchCount == 0 && !HdTimeOut)
			{
				CancelInvoke("TestTimeOut");
				Ray ray = Camera.mainCamera.ScreenPointToRay(ControlGloble.InputPosition());
				RaycastHit hit;
				bool isHit = MainGob.collider.Raycast(ray, out hit, Mathf.Infinity);
				if (isHit) 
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
			base.transform.Rotate(Vector3.up, -(TouchDownPos - LastTouchDownPos) * Time.deltaTime * 20, Space.Self);
			ControlGloble.ModelAng = base.transform.localRotation.eulerAngles.y;
			LastTouchDownPos = TouchDownPos;
		}
		else
		{
			Vector3 rot = base.transform.localRotation.eulerAngles;
			rot.y = ControlGloble.ModelAng;
			base.transform.localRotation = Quaternion.Euler(rot);
		}
	}

	/// <summary>
	/// Separates tap from drag by timing. A first touch that begins outside GUI rects schedules
	/// TestTimeOut in 0.3 s. If the touch ends before then, the timer is cancelled and a ray
	/// against MainGob's collider alone decides the tap. If the touch is held longer, TestTimeOut
	/// switches on drag rotation.
	/// </summary>
	private void TechControl()
	{
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				if(ControlGloble.GuiRectTest(ControlGloble.InputPosition()))
				{
					// Remembers that the touch began on a GUI rect, so its Ended phase is ignored
					// as well.
					isCanalEvent = true;
					return;
				}
				isCanalEvent = false;
				HdTimeOut = false;
				Invoke("TestTimeOut",0.3f);
			}
			if(Input.GetTouch(0).phase == TouchPhase.Ended)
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
					bool isHit = MainGob.collider.Raycast(ray, out hit, Mathf.Infinity);
					if (isHit) 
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
		}
		if(TouchDown)
		{
			TouchDownPos = ControlGloble.InputPosition().x;
			// Rotates by the x change since last frame × deltaTime × 20 degrees, reversed: 30 px
			// right at deltaTime 0.02 turns the model −12 degrees about its local up axis. The
			// result is stored as the shared angle.
			base.transform.Rotate(Vector3.up, -(TouchDownPos - LastTouchDownPos) * Time.deltaTime * 20, Space.Self);
			ControlGloble.ModelAng = base.transform.localRotation.eulerAngles.y;
			LastTouchDownPos = TouchDownPos;
		}
		else
		{
			// When not dragging, the y angle is held at ControlGloble.ModelAng each frame, so the
			// last rotation persists.
			Vector3 rot = base.transform.localRotation.eulerAngles;
			rot.y = ControlGloble.ModelAng;
			base.transform.localRotation = Quaternion.Euler(rot);
		}
	}

	/// <summary>
	/// Fires 0.3 s after a press that has not been released or cancelled. It marks the press as a
	/// hold, so its release is not treated as a tap, and it seeds both positions so the first drag
	/// frame rotates by 0.
	/// </summary>
	private void TestTimeOut()
	{
		HdTimeOut = true;
		TouchDown = true;
		LastTouchDownPos = TouchDownPos = ControlGloble.InputPosition().x;
	}
	//Double Touch
	private void DoubleTouchControl()
	{
		// ZoomIn and ZoomOut
		if(Input.touchCount == 2)
		{
			// A second finger ends any drag and marks the press as a hold, so lifting the fingers
			// is not taken as a tap. Distance and scale are captured once, when the pinch begins.
			TouchDown = false;
			HdTimeOut = true;
			if(!isDoubleTouch)
			{
				isDoubleTouch = true;
				doubleTouchDownDis = Vector2.Distance(Input.GetTouch(0).position,Input.GetTouch(1).position);
				ControlGloble.gobScaleTemp = ControlGloble.gobScale;
			}
		}
		else if (isDoubleTouch)
		{
			isDoubleTouch = false;
		}
		if(isDoubleTouch)
		{
			float dis =  Vector2.Distance(Input.GetTouch(0).position,Input.GetTouch(1).position);
			dis -= doubleTouchDownDis;
			// Scale = starting scale + change in finger distance × 0.003, clamped to 1–4. For
			// example, starting at 1.5 and spreading 200 px gives 2.1.
			ControlGloble.gobScale = ControlGloble.gobScaleTemp + dis * 0.003f;
			ControlGloble.gobScale = Mathf.Clamp(ControlGloble.gobScale,1f,4f);
		}
	}
	#region Click Event
		public void OnGameOver()
		{
			
		}
		
	#endregion
	
	#region Utils

	#endregion
}
