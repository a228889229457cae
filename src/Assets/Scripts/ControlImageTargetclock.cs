/*
 * Drives one image-tracking target whose model is a clock. StartInit sorts the target's children
 * by naming convention into audio and particle groups cc, dj, hd and djd, each indexed by the
 * number in the child's name. It also records baseline particle sizes and speeds, counts the
 * numbered animation clips and finds the three hand objects. OnTrackingFound sets the hands from
 * the system clock, starts a repeating tick, applies the global scale and sound settings and plays
 * the first cc or dj content; OnTrackingLost stops the tick and resets everything. Each frame
 * while found, Update handles taps, drags and pinches, steps through hd/dj scenes as hd clips
 * finish, and mirrors settings held in ControlGloble.
 */
using UnityEngine;
using System.Collections.Generic;

public class ControlImageTargetclock : MonoBehaviour, ControlImageTargetIn
{
    /// <summary>
    /// The animated model, found as the child named after this object plus "_prefab"; animation,
    /// raycasts and the hand lookup all go through it.
    /// </summary>
    private GameObject MainGob;
    /// <summary>
    /// Optional "particle" child; when it is absent the particle arrays stay null and every
    /// particle method returns early.
    /// </summary>
    private GameObject MainPar;
    private GameObject MainAdu;

    /// <summary>
    /// The three hand objects are spun about their local z axis: Shi from the hour, Fen from the
    /// minute and Miao from the second.
    /// </summary>
    private GameObject Fen;
    private GameObject Miao;
    private GameObject Shi;

    private float NumFen;
    private float NumMiao;
    private float NumShi;
    
    /// <summary>
    /// Clip name prefixes; a clip name is a prefix, a space and an index, such as "dj 2".
    /// </summary>
    private string[] Animations = { "cc", "dj", "hd" };
    private string Cname = string.Empty;
    
    /// <summary>
    /// Each array slot holds the particle systems whose name ends in that index, such as "hd 3"
    /// going into pshd[3]; the slots are created only when the particle child exists.
    /// </summary>
    public List<ParticleSystem>[] pshd;
    public List<ParticleSystem>[] pscc;
    public List<ParticleSystem>[] psdj;
    public List<ParticleSystem>[] psdjd;

    /// <summary>
    /// Baseline startSpeed and startSize for every particle system and its nested particle
    /// children, stored in the order InitControllParticle visits them so that ScaleParticle can
    /// read them back by position.
    /// </summary>
    public List<float> psSpeed = new List<float>();
    public List<float> psSize = new List<float>();

    /// <summary>
    /// Set while an hd clip is playing; it blocks further taps until Update sees the clip end and
    /// moves to the next scene.
    /// </summary>
    private bool isTestAniHd;
    /// <summary>
    /// Set while the opening "cc 0" clip plays so that Update can switch to the looping dj content
    /// once it ends.
    /// </summary>
    private bool isTestAniCc;
    private int ClipAniHdIndex;

    /// <summary>
    /// Highest index of an unbroken run of clips starting at 0 for each prefix, or -1 when the
    /// prefix has no clip 0.
    /// </summary>
    private int Clipcc = -1;
    private int Clipdj = -1;
    private int Cliphd = -1;
    
    /// <summary>
    /// Fixed sizes: the index in an audio child's name must fall below the matching array's length.
    /// </summary>
    AudioSource[] ashd = new AudioSource[6];
    AudioSource[] ascc = new AudioSource[2];
    AudioSource[] asdj = new AudioSource[4];
    AudioSource[] asdjd = new AudioSource[2];

    /// <summary>
    /// Narration clips from the children named exactly "en" and "cn"; the ControlAllAudio overloads
    /// never touch them.
    /// </summary>
    AudioSource asen;
    AudioSource ascn;
    private bool isFound;
    private bool Init;
    private bool isDoubleTouch;
    /// <summary>
    /// Finger distance when the current pinch began; the scale change is measured against it.
    /// </summary>
    private float doubleTouchDownDis;
    private int AnimationType;

    /// <summary>
    /// The dj and hd scene indexes move forward together and wrap to 0 together, so dj scene n
    /// follows hd scene n.
    /// </summary>
    private int SceneDjIndex;
    private int SceneHdIndex;
    private int parCtlindex;
    /// <summary>
    /// Becomes true once a press has lasted 0.3 s or a pinch has started; a release with this set
    /// does not count as a tap.
    /// </summary>
    private bool HdTimeOut;
    private bool TouchDown;
    /// <summary>
    /// Horizontal screen positions of the pointer this frame and last frame; their difference
    /// drives the drag rotation.
    /// </summary>
    private float TouchDownPos;
    private float LastTouchDownPos;
    /// <summary>
    /// True when the current touch began over a GUI rectangle, so that its release is ignored as
    /// well.
    /// </summary>
    private bool isCanalEvent;
    
	void Awake () {
        
	}

    /// <summary>
    /// Must run before the tracking callbacks. Any exception, for example a child name with no
    /// space or an index past an array's end, drops the rest of the setup and leaves Init false, so
    /// OnTrackingLost skips its reset.
    /// </summary>
    public void StartInit() {
        Cname = gameObject.name;

        try
        {
            // The model child is required; if it is missing, FindChild returns null and reading
            // gameObject throws into the catch.
            MainGob = transform.FindChild(Cname + "_prefab").gameObject;
            Transform tran = transform.FindChild("particle");
            if (tran)
                MainPar = tran.gameObject;
            tran = null;
            tran = transform.FindChild("audio");
            if (tran)
            {
                MainAdu = tran.gameObject;
                GameObject tg;
                string[] TGname;
                for (int TgIndex = 0; TgIndex < MainAdu.transform.childCount; TgIndex++)
                {
                    tg = MainAdu.transform.GetChild(TgIndex).gameObject;
                    string Tname = tg.name;
                    // Names of one or two characters are treated as narration; any longer name is
                    // split at a space into a prefix and an index.
                    if (Tname.Length <= 2)
                    {
                        if (Tname.Equals("cn"))
                            ascn = tg.audio;
                        else if (Tname.Equals("en"))
                            asen = tg.audio;
                    }
                    else
                    {
                        // "dj 1" gives prefix "dj" and index 1, so asdj[1] gets that child's
                        // AudioSource; an unknown prefix is parsed but not stored.
                        TGname = Tname.Split(' ');
                        int TgInd = System.Convert.ToInt32(TGname[1]);
                        switch (TGname[0])
                        {
                            case "cc":
                                ascc[TgInd] = tg.audio;
                                break;
                            case "dj":
                                asdj[TgInd] = tg.audio;
                                break;
                            case "hd":
                                ashd[TgInd] = tg.audio;
                                break;
                            case "djd":
                                asdjd[TgInd] = tg.audio;
                                break;
                        }
                    }
                }
            }

            if (MainPar)
            {
                // The slot counts match the audio arrays, so each index in a particle name must
                // stay below 6, 2, 4 or 2 for hd, cc, dj or djd.
                pshd = new List<ParticleSystem>[6];
                pscc = new List<ParticleSystem>[2];
                psdj = new List<ParticleSystem>[4];
                psdjd = new List<ParticleSystem>[2];

                for (int i = 0; i < pscc.Length; i++)
                {
                    pscc[i] = new List<ParticleSystem>();
                }
                for (int i = 0; i < psdj.Length; i++)
                {
                    psdj[i] = new List<ParticleSystem>();
                }
                for (int i = 0; i < pshd.Length; i++)
                {
                    pshd[i] = new List<ParticleSystem>();
                }
                for (int i = 0; i < psdjd.Length; i++)
                {
                    psdjd[i] = new List<ParticleSystem>();
                }

                string Tname;
                GameObject g;
                string[] spl;
                int index = 0;
                for (int i = 0; i < MainPar.transform.childCount; i++)
                {
                    g = MainPar.transform.GetChild(i).gameObject;
                    Tname = g.name;
                    // A child named "find" does not hold a particle system itself; it makes the
                    // method collect particle systems that sit inside the model hierarchy instead.
                    if (Tname == "find")
                    {
                        FindParticleForMoved(MainGob);
                        continue;
                    }
                    spl = Tname.Split(' ');
                    index = System.Convert.ToInt32(spl[1]);
                    switch (spl[0])
                    {
                        case "cc":
                            pscc[index].Add(g.particleSystem);
                            break;
                        case "dj":
                            psdj[index].Add(g.particleSystem);
                            break;
                        case "hd":
                            pshd[index].Add(g.particleSystem);
                            break;
                        case "djd":
                            psdjd[index].Add(g.particleSystem);
                            break;
                    }
                }
                // Runs only after every group is filled, so the baseline lists line up with the
                // traversal order that ScaleParticle repeats.
                InitControllParticle();
            }
            if (MainGob.animation != null)
            {
                MainGob.animation.Stop();

                // Probes "cc 0" through "cc 7" and stops at the first gap: if clips 0, 1 and 3
                // exist, Clipcc is 1.
                for (int i = 0; i < 8; i++)
                {
                    if (null != MainGob.animation.GetClip(Animations[0] + " " + i))
                        Clipcc = i;
                    else
                        break;
                }
                for (int i = 0; i < 8; i++)
                {
                    if (null != MainGob.animation.GetClip(Animations[1] + " " + i))
                        Clipdj = i;
                    else
                        break;
                }
                // The hd probe runs only as many times as asdj has slots, so Cliphd is at most 3,
                // and that value caps the scene cycle in Update.
                for (int i = 0; i < asdj.Length; i++)
                {
                    if (null != MainGob.animation.GetClip(Animations[2] + " " + i))
                        Cliphd = i;
                    else
                        break;
                }
            }

            // The hands are looked up under the model's first child in an object named "group4".
            GameObject go4=MainGob.transform.GetChild(0).FindChild("group4").gameObject;
            Shi = go4.transform.Find("shi").gameObject;
            Fen = go4.transform.Find("fen").gameObject;
            Miao = go4.transform.Find("miao").gameObject;

            
            // Init becomes true only when every step above has finished without an exception.
            SceneDjIndex = 0;
            SceneHdIndex = 0;
           
            Init = true;
        }
        catch (System.Exception ex)
        {
            // The failure text goes to ControlGloble's shared debug string and to the Unity log.
            ControlGloble.DebugMessage += "\r\n Cname: " + ex.Message;
            Debug.Log("++++++++++++++++++" + Cname + ": " + ex.Message);
        }
    }

    /// <summary>
    /// Stops the hd, dj and cc sources and, only when isall is true, the djd sources too; play is
    /// never read. Taps and scene changes pass false so the djd layer keeps sounding.
    /// </summary>
    private void ControlAllAudio(bool play, bool isall)
    {
        for (int i = 0; i < ashd.Length; i++)
        {
            if (ashd[i])
                ashd[i].Stop();
        }
        for (int i = 0; i < asdj.Length; i++)
        {
            if (asdj[i])
                asdj[i].Stop();
        }
        for (int i = 0; i < ascc.Length; i++)
        {
            if (ascc[i])
                ascc[i].Stop();
        } if (isall)
        {
            for (int i = 0; i < asdjd.Length; i++)
            {
                if (asdjd[i])
                    asdjd[i].Stop();
            }
        }
    }

    /// <summary>
    /// Sets the same volume on all four groups, djd included; callers pass 0 when soundEffectType
    /// is 1 and 1 when it is 0.
    /// </summary>
    private void ControlAllAudio(float volume)
    {
        for (int i = 0; i < ashd.Length; i++)
        {
            if (ashd[i])
                ashd[i].volume = volume;
        }
        for (int i = 0; i < asdj.Length; i++)
        {
            if (asdj[i])
                asdj[i].volume = volume;
        }
        for (int i = 0; i < ascc.Length; i++)
        {
            if (ascc[i])
                ascc[i].volume = volume;
        }
            for (int i = 0; i < asdjd.Length; i++)
            {
                if (asdjd[i])
                    asdjd[i].volume = volume;
            }
    }

    /// <summary>
    /// Only play set to false does anything. It stops all clips and then poses the model at frame 0
    /// of "dj 0" and then "cc 0".
    /// </summary>
    private void ControlAllAnimations(bool play)
    {
        if (MainGob.animation == null)
            return;
        if (!play)
        {
            MainGob.animation.wrapMode = WrapMode.Once;
            if (MainGob.animation.GetClipCount() > 0)
            {
                MainGob.animation.Stop();
            }
            // Enabling the state, sampling it and disabling it again applies the first frame as a
            // pose without leaving the clip running. Since cc is sampled last, its pose wins
            // wherever both clips drive the same property.
            if (MainGob.animation.GetClip("dj 0"))
            {
                MainGob.animation["dj 0"].time = 0; ;
                MainGob.animation["dj 0"].enabled = true;
                MainGob.animation.Sample();
                MainGob.animation["dj 0"].enabled = false;
            }
            if (MainGob.animation.GetClip("cc 0"))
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
    /// Walks the tree depth first. A child that has a particle system is filed by its "prefix
    /// index" name and is not searched further, because InitPar reaches its nested systems. A child
    /// without a particle system is searched recursively.
    /// </summary>
    private void FindParticleForMoved(GameObject obj)
    {
        int count=obj.transform.GetChildCount();
        GameObject g;
        string Tname;
        string[] spl;
        int index = 0;
        for (int i = 0; i < count; i++)
        {
            g = obj.transform.GetChild(i).gameObject;
            if (g.particleSystem)
            {
                Tname = g.name;
                spl = Tname.Split(' ');
                index = System.Convert.ToInt32(spl[1]);
                switch (spl[0])
                {
                    case "cc":
                        pscc[index].Add(g.particleSystem);
                        break;
                    case "dj":
                        psdj[index].Add(g.particleSystem);
                        break;
                    case "hd":
                        pshd[index].Add(g.particleSystem);
                        break;
                    case "djd":
                        psdjd[index].Add(g.particleSystem);
                        break;
                }
            }
            else
            {
                FindParticleForMoved(g);
            }
        }
    }

    /// <summary>
    /// cc and hd systems are set to play once, while dj and djd systems are set to loop. The
    /// visiting order, cc then dj then hd then djd with each system followed by its nested
    /// children, fixes the layout of psSize and psSpeed.
    /// </summary>
    private void InitControllParticle()
    {

        for (int i = 0; i < pscc.Length; i++)
        {
            for (int j = 0; j < pscc[i].Count; j++)
            {
                InitPar(pscc[i][j], psSize, psSpeed,false);
            }
        }
        for (int i = 0; i < psdj.Length; i++)
        {
            for (int j = 0; j < psdj[i].Count; j++)
            {
                InitPar(psdj[i][j], psSize, psSpeed,true);
            }
        }
        for (int i = 0; i < pshd.Length; i++)
        {
            for (int j = 0; j < pshd[i].Count; j++)
            {
                InitPar(pshd[i][j], psSize, psSpeed,false);
            }
        }
        for (int i = 0; i < psdjd.Length; i++)
        {
            for (int j = 0; j < psdjd[i].Count; j++)
            {
                InitPar(psdjd[i][j], psSize, psSpeed, true);
            }
        }
    }

    /// <summary>
    /// Resets the cursor to 0 and walks the groups in the same order as InitControllParticle, so
    /// each system reads its own baseline. Because it scales the stored baseline rather than the
    /// current value, calling it every frame does not compound: a base startSize of 0.5 at scale 2
    /// always gives 1.0.
    /// </summary>
    private void ScaleParticle(float offer)
    {
        parCtlindex = 0;
        // Both arrays are either created together in StartInit or left null together, so checking
        // two of them is enough to tell whether the particle child existed.
        if (pscc != null && psdj != null)
        {
            List<ParticleSystem> particle;
            for (int i = 0; i < pscc.Length; i++)
            {
                particle = pscc[i];
                for (int j = 0; j < particle.Count; j++)
                {
                    ControllPar(particle[j],offer, psSize, psSpeed);
                }
            }
            for (int i = 0; i < psdj.Length; i++)
            {
                particle = psdj[i];
                for (int j = 0; j < particle.Count; j++)
                {
                    ControllPar(particle[j], offer, psSize, psSpeed);
                }
            }
            for (int i = 0; i < pshd.Length; i++)
            {
                particle = pshd[i];
                for (int j = 0; j < particle.Count; j++)
                {
                    ControllPar(particle[j], offer, psSize, psSpeed);
                }
            }
            for (int i = 0; i < psdjd.Length; i++)
            {
                particle = psdjd[i];
                for (int j = 0; j < particle.Count; j++)
                {
                    ControllPar(particle[j], offer, psSize, psSpeed);
                }
            }
        }
    }

    /// <summary>
    /// Sets loop and then plays or stops each system together with its children in cc, dj and hd.
    /// The djd group is included only when isall is true, which lets the djd layer keep running
    /// through scene changes.
    /// </summary>
    private void ControlParticle(bool play, bool loop, bool isall)
    {
        if (pscc != null && psdj != null)
        {
            List<ParticleSystem> particle;
            for (int i = 0; i < pscc.Length; i++)
            {
                particle = pscc[i];
                for (int j = 0; j < particle.Count; j++)
                {
                    particle[j].loop = loop;
                    if (play)
                        particle[j].Play(true);
                    else
                        particle[j].Stop(true);
                }
            }
            for (int i = 0; i < psdj.Length; i++)
            {
                particle = psdj[i];
                for (int j = 0; j < particle.Count; j++)
                {
                    particle[j].loop = loop;
                    if (play)
                        particle[j].Play(true);
                    else
                        particle[j].Stop(true);
                }
            }
            for (int i = 0; i < pshd.Length; i++)
            {
                particle = pshd[i];
                for (int j = 0; j < particle.Count; j++)
                {
                    particle[j].loop = loop;
                    if (play)
                        particle[j].Play(true);
                    else
                        particle[j].Stop(true);
                }
            }
            if (isall)
            {
                for (int i = 0; i < psdjd.Length; i++)
                {
                    particle = psdjd[i];
                    for (int j = 0; j < particle.Count; j++)
                    {
                        particle[j].loop = loop;
                        if (play)
                            particle[j].Play(true);
                        else
                            particle[j].Stop(true);
                    }
                }
            }
        }
    }



    /// <summary>
    /// Records the system's startSize and startSpeed, then recurses into child objects that carry a
    /// particle system; a child without one is skipped along with everything under it.
    /// </summary>
    private void InitPar(ParticleSystem ps, List<float> size, List<float> speed,bool loop)
    {
        size.Add(ps.startSize);
        speed.Add(ps.startSpeed);
        ps.loop = loop;
        int count = ps.transform.GetChildCount();
        if (count > 0)
        {
            ParticleSystem par;
            for (int i = 0; i < count; i++)
            {
                par = ps.transform.GetChild(i).gameObject.particleSystem;
                if (!par) continue;
                InitPar(par, size, speed,loop);
            }
        }
    }


    /// <summary>
    /// Takes the next baseline pair at parCtlindex and advances the cursor, then recurses into the
    /// same children InitPar visited, which keeps the cursor in step with the lists.
    /// </summary>
    private void ControllPar(ParticleSystem ps,float offer,List<float> size,List<float> speed)
    {
        ps.startSize = size[parCtlindex]*offer;
        ps.startSpeed = speed[parCtlindex]*offer;
        parCtlindex++;
        
        int count = ps.transform.GetChildCount();
        if (count > 0)
        {
            ParticleSystem par;
            for (int i = 0; i < count; i++)
            {
                par = ps.transform.GetChild(i).gameObject.particleSystem;
                if (!par) continue;
                ControllPar(par, offer, size, speed);
            }
        }

    }

    /// <summary>
    /// Applies loop and play or stop to the descendants only; the system passed in is left
    /// unchanged.
    /// </summary>
    private void ControllPar(ParticleSystem ps,bool play,bool loop)
    {
        
        int count = ps.transform.GetChildCount();
        if (count > 0)
        {
            ParticleSystem par;
            for (int i = 0; i < count; i++)
            {
                par = ps.transform.GetChild(i).gameObject.particleSystem;
                if (!par) continue;
                par.loop = loop;
                if (play)
                    par.Play(true);
                else
                    par.Stop(true);
                ControllPar(par, play,loop);
            }
        }
    }

    /// <summary>
    /// Clears isTestAniHd and resets both scene indexes so that every sighting starts again from
    /// scene 0.
    /// </summary>
    public void OnTrackingFound()
    {
        isFound = true;
        ControlGloble.IsFound = true;
        
        // The applied sound-effect setting is copied into the Temp field so that Update can spot
        // later changes.
        ControlGloble.soundEffectTypeTemp = ControlGloble.soundEffectType;
        if (ControlGloble.soundEffectTypeTemp == 1)
        {
            ControlAllAudio(0);
        }
        else if (ControlGloble.soundEffectTypeTemp == 0)
        {
            ControlAllAudio(1);
        }
        // The particles are scaled along with the transform so that the effects keep their size
        // relative to the model.
        ScaleParticle(ControlGloble.gobScale);
        transform.localScale = new Vector3(ControlGloble.gobScale, ControlGloble.gobScale, ControlGloble.gobScale);
        
        SceneDjIndex = 0;
        SceneHdIndex = 0;
        
        isTestAniHd = false;

        // Shows the raw object name when CwordsType is 1, or the name looked up in
        // ControlGloble.CardName when it is 0.
        if (ControlGloble.CwordsType == 1)
        {
            ControlGloble.Cwords = Cname;
        }
        if (ControlGloble.CwordsType == 0)
        {
            ControlGloble.Cwords = ControlGloble.CardName[Cname];
        }
        ControlGloble.CwordsTypeTemp = ControlGloble.CwordsType;

        // soundType 0 plays the "cn" narration, 1 plays "en", and 2 plays neither.
        if (ControlGloble.soundType != 2)
        {
            if (ControlGloble.soundType == 0)
            {
                if (ascn)
                {
                    ascn.Play();
                }
            }
            else if (ControlGloble.soundType == 1)
            {
                if (asen)
                {
                    asen.Play();
                }
            }
        }
        // When cc audio 0 exists it plays once as an intro. Otherwise the looping dj 0 and djd 0
        // sounds start right away, and Update starts them after the cc clip ends.
        if (ascc[0])
        {
            ascc[0].loop = false;
            ascc[0].Play();
        }
        else
        {
            if (asdj[0])
            {
                asdj[0].loop = true;
                asdj[0].Play();
            }
            if (asdjd[0])
            {
                asdjd[0].loop = true;
                asdjd[0].Play();
            }

        }
        if (MainGob.animation)
        {
            // "cc 0" plays once and sets isTestAniCc so that Update moves on to looping "dj 0";
            // with no cc clip, "dj 0" starts looping now.
            if (MainGob.animation.GetClip("cc 0"))
            {
                MainGob.animation.wrapMode = WrapMode.Once;
                MainGob.animation.Play("cc 0");
                isTestAniCc = true;
            }
            else if (MainGob.animation.GetClip("dj 0"))
            {
                MainGob.animation.wrapMode = WrapMode.Loop;
                MainGob.animation.CrossFade("dj 0");
            }
        }
        // Only the first system in slot 0 of each group is started here. The array is known to
        // have a slot 0 once it exists, but the list may be empty, hence the Count check.
        if (pscc != null)
        {
            if (pscc[0].Count > 0)
            {
                pscc[0][0].loop = false;
                pscc[0][0].Play(true);
            }
        }
        if (psdjd != null)
        {
            if (psdjd[0].Count > 0)
            {
                psdjd[0][0].loop = true;
                psdjd[0][0].Play(true);
            }
        }
        if (psdj != null)
        {
            if (psdj[0].Count > 0)
            {
                psdj[0][0].loop = true;
                psdj[0][0].Play(true);
            }
        }

        
        // Hours past 12 are reduced to a 12-hour dial. For 15:30:20, NumShi is 3, Miao turns to
        // 120°, Fen to 30*6 + (20/60)*6 = 182°, and Shi to 3*30 + (30/60)*30 = 105°.
        DtNow = System.DateTime.Now;
        NumShi = DtNow.Hour;
        if (NumShi > 12)
        {
            NumShi -= 12;
        }
        NumFen = DtNow.Minute;
        NumMiao = DtNow.Second;
        Miao.transform.localRotation = Quaternion.Euler(0, 0, NumMiao * 6);
        Fen.transform.localRotation = Quaternion.Euler(0, 0, NumFen * 6 + (NumMiao/60)*6);
        Shi.transform.localRotation = Quaternion.Euler(0, 0, NumShi * 30 + (NumFen/60) * 30);
        // Resets the tap timeout and schedules the first clock tick 0.1 s later.
        HdTimeOut = false;
        Invoke("GoTimeIng", 0.1f);
  
    }

    /// <summary>
    /// Each tick advances the hands by one tenth of a second of movement: 0.6° (6°/s) for the
    /// second hand, 0.01° (0.1°/s) for the minute hand and 0.000833° (about 30° per hour) for the
    /// hour hand. It reschedules itself only while isFound is true, so the hands stay correct only
    /// as long as the calls arrive every 0.1 s.
    /// </summary>
    void GoTimeIng() 
    {
        if (isFound)
        {
            Miao.transform.Rotate(new Vector3(0, 0, 0.6f), Space.Self);
            Fen.transform.Rotate(new Vector3(0, 0, 0.01f), Space.Self);
            Shi.transform.Rotate(new Vector3(0, 0, 0.000833f), Space.Self);
            Invoke("GoTimeIng", 0.1f);
        }
    }

    public void OnTrackingLost()
    {
        isFound = false;
        ControlGloble.IsFound = false;
        
        // Stops the tick chain at once instead of waiting for the next call to see that isFound is
        // false.
        CancelInvoke("GoTimeIng");


        if (Init)
        {
            // Poses the model at its first frame, then stops every particle and audio group with
            // isall set so the djd layer stops too; the narration sources are not stopped here.
            ControlAllAnimations(false);
            ControlParticle(false, false, true);
            ControlAllAudio(false, true);
        }
        
    }

    /// <summary>
    /// Handles a tap on the model. It does nothing while two or more fingers are down or while an
    /// hd clip from an earlier tap is still running.
    /// </summary>
    private void TouchDispose()
    {
        if (Input.touchCount >= 2)
            return;

        if (!isTestAniHd)
        {
            if (MainGob.animation != null && MainGob.animation.GetClip("hd " + SceneHdIndex) != null)
            {
                //播放的点击动画
                MainGob.animation.wrapMode = WrapMode.Once;
                MainGob.animation.CrossFade("hd " + SceneHdIndex);
                isTestAniHd = true;
            }
            // Stops the non-djd audio and particles before the hd effects start, so the hd content
            // replaces the looping dj layer while djd carries on.
            ControlAllAudio(false, false);
            ControlParticle(false, false, false);

            if (pshd != null && pshd[SceneHdIndex].Count > 0)
            {
                for (int k = 0; k < pshd[SceneHdIndex].Count; k++)
                {
                    pshd[SceneHdIndex][k].loop = false;
                    pshd[SceneHdIndex][k].Play(true);
                }
            }
            // The isPlaying checks keep a repeated tap from restarting a sound that is already
            // playing.
            if (ashd[SceneHdIndex] && !ashd[SceneHdIndex].isPlaying)
            {
                ashd[SceneHdIndex].Play();
            }
            if (ControlGloble.soundType == 0)
            {
                if (ascn && !ascn.isPlaying)
                {
                    ascn.Play();
                }
            }
            else if (ControlGloble.soundType == 1)
            {
                if (asen && !asen.isPlaying)
                {
                    asen.Play();
                }
            }
            
        }
    }

    private System.DateTime DtNow;
    // Update is called once per frame
	void Update () {

        // While VELVOVIO_MainGUI.setting is non-zero, the whole per-frame block is skipped: input,
        // scene changes, scaling and settings sync.
        if (VELVOVIO_MainGUI.setting != 0)
        {
            return;
        }
        if (isFound)
        {
            TechControl();
            // When the one-shot "cc 0" clip ends, the looping dj scene 0 animation and sounds
            // start and the flag is cleared so this runs only once.
            if (isTestAniCc && !MainGob.animation.isPlaying)
            {
                if (MainGob.animation.GetClip("dj 0"))
                {
                    MainGob.animation.wrapMode = WrapMode.Loop;
                    MainGob.animation.CrossFade("dj 0");
                }
                if (asdj[0])
                {
                    asdj[0].loop = true;
                    asdj[0].Play();
                }
                if (asdjd[0])
                {
                    asdjd[0].loop = true;
                    asdjd[0].Play();
                }
                isTestAniCc = false;
            }
            // When the current hd clip ends, both indexes step forward and wrap after Cliphd. With
            // Cliphd at 2 the cycle is hd 0, dj 1, hd 1, dj 2, hd 2, dj 0, and so on. The dj layer
            // of the new index then starts looping.
            if (isTestAniHd && !MainGob.animation.IsPlaying("hd " + SceneHdIndex.ToString()))
            {
                
                isTestAniHd = false;
                SceneDjIndex++;
                SceneHdIndex++;
                if (SceneHdIndex > Cliphd)
                {
                    SceneHdIndex = 0;
                    SceneDjIndex = 0;
                }
                if (MainGob.animation.GetClip("dj " + SceneDjIndex) != null)
                {
                    MainGob.animation.wrapMode = WrapMode.Loop;
                    MainGob.animation.CrossFade("dj " + SceneDjIndex);
                }

                ControlAllAudio(false, false);
                // Passing loop true here leaves the stopped cc, dj and hd systems set to loop; the
                // dj systems of the new index are then restarted explicitly.
                ControlParticle(false, true, false);


                // Scene index 4 or higher would run past the end of asdj, but Cliphd is at most 3
                // so the index wraps first.
                if (asdj[SceneDjIndex])
                {
                    asdj[SceneDjIndex].loop = true;
                    asdj[SceneDjIndex].Play();
                }
                if (psdj != null && psdj[SceneDjIndex].Count > 0)
                {
                    for (int j = 0; j < psdj[SceneDjIndex].Count; j++)
                    {
                        psdj[SceneDjIndex][j].loop = true;
                        psdj[SceneDjIndex][j].Play(true);
                    }
                }

            }


            // Runs after TechControl so that a pinch started this frame clears TouchDown and marks
            // the timeout before the next frame's input is read.
            DoubleTouchControl();

            // Reapplied every frame because a pinch or other code may change
            // ControlGloble.gobScale at any time.
            transform.localScale = new Vector3(ControlGloble.gobScale, ControlGloble.gobScale, ControlGloble.gobScale);
            ScaleParticle(ControlGloble.gobScale);

            // The Temp copies let volume and caption changes made elsewhere take effect only when
            // the setting actually changes, instead of every frame.
            if (ControlGloble.soundEffectTypeTemp != ControlGloble.soundEffectType)
            {
                if (ControlGloble.soundEffectType == 1)
                {
                    ControlAllAudio(0);
                }
                else if (ControlGloble.soundEffectType == 0)
                {
                    ControlAllAudio(1);
                }
                ControlGloble.soundEffectTypeTemp = ControlGloble.soundEffectType;
            }

            if (ControlGloble.CwordsTypeTemp != ControlGloble.CwordsType)
            {
                if (ControlGloble.CwordsType == 1)
                {
                    ControlGloble.Cwords = Cname;
                }
                if (ControlGloble.CwordsType == 0)
                {
                    ControlGloble.Cwords = ControlGloble.CardName[Cname];
                }
                ControlGloble.CwordsTypeTemp = ControlGloble.CwordsType;
            }
        }
	}


    /// <summary>
    /// Mouse version of TechControl. It uses the same 0.3 s tap-or-drag timer, accepts a click only
    /// when no touches are active, and turns the model with a factor of 50 instead of 20.
    /// </summary>
    private void TechControlForWin()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (ControlGloble.GuiRectTest(ControlGloble.InputPosition()))
                return;

            HdTimeOut = false;
            Invoke("TestTimeOut", 0.3f);
        }
        if (Input.GetMouseButtonUp(0))
        {
            if (ControlGloble.GuiRectTest(ControlGloble.InputPosition()))
                return;

            if (Input.touchCount == 0 && !HdTimeOut)
            {
                CancelInvoke("TestTimeOut");
                Ray ray = Camera.mainCamera.ScreenPointToRay(ControlGloble.InputPosition());
                RaycastHit hit;
                bool _isCollider = MainGob.collider.Raycast(ray, out hit, Mathf.Infinity);
                if (_isCollider)
                {
                    if (isTestAniCc)
                        isTestAniCc = false;
                    TouchDispose();
                }
            }
            TouchDown = false;
        }

        if (TouchDown)
        {
            TouchDownPos = ControlGloble.InputPosition().x;
            transform.Rotate(Vector3.up, -(TouchDownPos - LastTouchDownPos) * Time.deltaTime * 50f, Space.World);
            ControlGloble.ModelAng = transform.localRotation.eulerAngles.y;
            LastTouchDownPos = TouchDownPos;
        }
        else
        {
            Vector3 angl = transform.localRotation.eulerAngles;
            angl.y = ControlGloble.ModelAng;
            transform.localRotation = Quaternion.Euler(angl);
        }
    }

    /// <summary>
    /// A touch that lifts within 0.3 s counts as a tap, and a tap that hits the model's collider
    /// calls TouchDispose. If it is held longer, TestTimeOut switches to dragging, which turns the
    /// model about the world up axis.
    /// </summary>
    private void TechControl()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                // A touch that starts on a GUI rectangle is marked so that its release is also
                // ignored.
                if (ControlGloble.GuiRectTest(ControlGloble.InputPosition()))
                {
                    isCanalEvent = true;
                    return;
                }
                isCanalEvent = false;
                 HdTimeOut = false;
                Invoke("TestTimeOut", 0.3f); 
            }
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (isCanalEvent)
                    return;

                 // Only a release before the timeout counts as a tap; cancelling the invoke keeps
                 // a late TestTimeOut from starting a drag afterwards.
                 if (!HdTimeOut)
                {
                    CancelInvoke("TestTimeOut");
                    Ray ray = Camera.mainCamera.ScreenPointToRay(ControlGloble.InputPosition());
                    RaycastHit hit;
                    bool _isCollider = MainGob.collider.Raycast(ray, out hit, Mathf.Infinity);
                    if (_isCollider)
                    {
                        // A tap during the opening cc clip clears its flag, so Update will not
                        // later force dj 0 over the hd scene that the tap starts.
                        if (isTestAniCc)
                            isTestAniCc = false;
                        TouchDispose();
                    }
                }
                TouchDown = false;
            }
        }

        // The turn is the horizontal movement times deltaTime times 20 degrees, with the sign
        // flipped: moving right 10 px in a 0.02 s frame turns the model by -4°. The resulting yaw
        // is shared through ControlGloble.ModelAng.
        if (TouchDown)
        {
            TouchDownPos = ControlGloble.InputPosition().x;
            transform.Rotate(Vector3.up, -(TouchDownPos - LastTouchDownPos) * Time.deltaTime * 20f, Space.World);
            ControlGloble.ModelAng = transform.localRotation.eulerAngles.y;
            LastTouchDownPos = TouchDownPos;
        }
        else
        {
            // When not dragging, the yaw is pinned to the shared ModelAng, so the model keeps the
            // last dragged heading.
            Vector3 angl = transform.localRotation.eulerAngles;
            angl.y = ControlGloble.ModelAng;
            transform.localRotation = Quaternion.Euler(angl);
        }
    }

    /// <summary>
    /// Runs 0.3 s after a press that has not ended: it marks the press as a hold, starts dragging
    /// and takes the current pointer x as the starting point so the first drag frame does not jump.
    /// </summary>
    private void TestTimeOut()
    {
        HdTimeOut = true;
        TouchDown = true;
        LastTouchDownPos = TouchDownPos = ControlGloble.InputPosition().x;
    }

    /// <summary>
    /// On the first frame with two touches it records the finger distance and the current scale,
    /// and it stops any drag and blocks the tap. Scale then follows the change in distance until
    /// the count is no longer two.
    /// </summary>
    private void DoubleTouchControl()
    {
        if (Input.touchCount == 2)
        {
            TouchDown = false;
            HdTimeOut = true;
            if (!isDoubleTouch)
            {
                isDoubleTouch = true;
                doubleTouchDownDis = Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
                ControlGloble.gobScaleTemp = ControlGloble.gobScale;
            }
        }
        else
        {
            if (isDoubleTouch)
                isDoubleTouch = false;
        }

        if (isDoubleTouch)
        {
            float touchDis = Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
            touchDis -= doubleTouchDownDis;
            // Every pixel of spread adds 0.003, and the result is clamped to between 1 and 4.
            // Starting at 1.5, fingers that move from 200 px to 500 px apart give 1.5 + 300*0.003
            // = 2.4.
            ControlGloble.gobScale = ControlGloble.gobScaleTemp + touchDis * 0.003f;
            ControlGloble.gobScale = Mathf.Clamp(ControlGloble.gobScale, 1, 4);
        }
    }

    public void OnGameOver()
    {
        
    }
}
