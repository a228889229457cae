/*
 * Drives one tracked card model through intro, idle and tap sequences. StartInit finds the
 * "<name>_prefab" child and parses "<kind> <index>" child names into per-kind, per-index audio and
 * particle slots, and it counts consecutive animation clips. OnTrackingFound plays the "cc 0"
 * intro or the "dj 0" loop with matching sound and particles. Update then switches from cc to dj,
 * turns a short tap on the model into the next "hd" clip and then the next dj loop, and handles
 * drag rotation, pinch scaling and scrolling the lumian texture. OnTrackingFound and Update rely
 * on StartInit having set MainGob and LuMian.
 */
using UnityEngine;
using System.Collections.Generic;


public class ControlImageTargetbus : MonoBehaviour , ControlImageTargetIn
{
    /// <summary>
    /// The "&lt;name&gt;_prefab" child; it carries the Animation and Collider used for playback and
    /// for tap raycasts.
    /// </summary>
    GameObject MainGob;
    GameObject MainPar;
    GameObject MainAdu;

    /// <summary>
    /// Copy of gameObject.name taken in StartInit; used as the caption text and as the key into
    /// ControlGloble.CardName.
    /// </summary>
    string cname = string.Empty;

    /// <summary>
    /// 动画类型
    /// </summary>
    string[] Animations = { "cc", "dj", "hd" };

    // 动画片段数量
    int Clipcc = -1;
    /// <summary>
    /// Like Clipcc, each holds the highest i for which clips "&lt;kind&gt; 0" through "&lt;kind&gt;
    /// i" all exist, or -1 if "&lt;kind&gt; 0" is absent; Cliphd is what wraps the hd sequence back
    /// to the start.
    /// </summary>
    int Clipdj = -1;
    int Cliphd = -1;

    // 音频事件
    AudioSource[] ashd = new AudioSource[6];
    /// <summary>
    /// Slots are indexed by the number after the space in an "audio" child's name, so only indices
    /// 0 to 5 fit; a larger index throws inside StartInit.
    /// </summary>
    AudioSource[] ascc = new AudioSource[6];
    AudioSource[] asdj = new AudioSource[6];
    AudioSource[] asdjd = new AudioSource[6];
    /// <summary>
    /// Voice clips from the children named "en" and "cn", picked by ControlGloble.soundType 1 and
    /// 0.
    /// </summary>
    AudioSource asen;
    AudioSource ascn;

    // 粒子系统属性
    public List<ParticleSystem>[] pshd;
    /// <summary>
    /// These arrays are created, each with six lists, only when a "particle" child exists;
    /// otherwise they stay null, which the particle helpers check before use.
    /// </summary>
    public List<ParticleSystem>[] pscc;
    public List<ParticleSystem>[] psdj;
    public List<ParticleSystem>[] psdjd;

    /// <summary>
    /// Original start speed and size of every particle system, including nested child systems,
    /// recorded in the order InitControllParticle visits them. ScaleParticle reads them back in the
    /// same order through parCtlindex, so both traversals must visit the systems identically.
    /// </summary>
    public List<float> psSpeed = new List<float>();
    public List<float> psSize = new List<float>();

    /// <summary>
    /// True between OnTrackingFound and OnTrackingLost; Update does its per-frame work only while
    /// this is set.
    /// </summary>
    bool isFound = false;
    /// <summary>
    /// Horizontal scroll rate of the lumian texture in offset units per second: -1 while idle,
    /// decaying towards 0 after a tap.
    /// </summary>
    float UVSpeed = -1;
    /// <summary>
    /// Set only when StartInit completes without an exception; OnTrackingLost skips cleanup until
    /// it is set.
    /// </summary>
    bool Init = false;

    /// <summary>
    /// Pinch state: whether two fingers are down and their distance at the moment the second finger
    /// arrived.
    /// </summary>
    bool isDoubleTouch = false;
    float doubleTouchDownDis = 0;


    // 是否正在测试动画
    bool isTestAniHd = false;
    /// <summary>
    /// isTestAniCc is true while the "cc 0" intro plays, and Update switches to "dj 0" once the
    /// animation stops; isTestAniHd is true while an hd clip plays and blocks further taps.
    /// </summary>
    bool isTestAniCc = false;

    int AnimationType = 0;
    /// <summary>
    /// Current step of the dj/hd sequence; both advance together after each hd clip and wrap to 0
    /// together.
    /// </summary>
    int SceneDjIndex = 0, SceneHdIndex = 0;
    int ClipAniHdIndex = 0;

    /// <summary>
    /// Cursor into psSize and psSpeed, reset to 0 by ScaleParticle before each pass.
    /// </summary>
    int parCtlindex = 0;

    void Awake()
    {
        
    }

    /// <summary>
    /// Accumulated texture offset; UVSpeed * deltaTime is added to it each frame while the target
    /// is found.
    /// </summary>
    float UVX = 0;

    /// <summary>
    /// 1 while UVSpeed is decaying after a tap; Update clears it once the speed falls to 0.1 or
    /// below.
    /// </summary>
    int JianSu = 0;

    /// <summary>
    /// Set by TestTimeOut 0.3 s after a press, which makes the press a drag instead of a tap.
    /// </summary>
    bool HdTimeOut = false;
    /// <summary>
    /// True while a held press rotates the model.
    /// </summary>
    bool TouchDown = false;
    /// <summary>
    /// Pointer x in the current frame and in the previous frame; their difference drives the
    /// rotation.
    /// </summary>
    float TouchDownPos;
    float LastTouchDownPos;

    /// <summary>
    /// Set when a touch begins over the GUI, so the matching touch end is ignored.
    /// </summary>
    bool isCanalEvent = false;

    /// <summary>
    /// Object whose material offset is scrolled; found by a fixed path under MainGob.
    /// </summary>
    GameObject LuMian;

    public void StartInit()
    {
        cname = gameObject.name;
        // A missing child or a malformed child name throws here. The exception is logged, Init
        // stays false, and slots filled before the failure remain set.
        try
        {
            MainGob = transform.FindChild(cname + "_prefab").gameObject;
            // Each FindChild in this chain must succeed, or the next call throws and StartInit
            // stops.
            LuMian = MainGob.transform.FindChild("group").FindChild("pasted__group4").FindChild("lumian").gameObject;
            Transform TF = transform.FindChild("particle");
            if (TF)
            {
                MainPar = TF.gameObject;
            }
            TF = null;
            TF = transform.FindChild("audio");
            if (TF)
            {
                MainAdu = TF.gameObject;
                string Aname;
                GameObject obj;
                string[] stemp;
                int index;
                for (int i = 0; i < MainAdu.transform.childCount; i++)
                {
                    obj = MainAdu.transform.GetChild(i).gameObject;
                    Aname = obj.name;
                    // Names of two characters or fewer are voice clips; only "cn" and "en" are
                    // used, and other short names are ignored.
                    if (Aname.Length <= 2)
                    {
                        if (Aname.Equals("cn"))
                        {

                            ascn = obj.audio;
                        }
                        else if (Aname.Equals("en"))
                        {
                            asen = obj.audio;
                        }
                    }
                    else
                    {

                        // For example "dj 2" splits to ["dj", "2"] and fills asdj[2]. A name with
                        // no space or a non-numeric index throws. A kind other than cc, dj, hd or
                        // djd is parsed and then ignored.
                        stemp = Aname.Split(new char[] { ' ' });
                        index = System.Convert.ToInt32(stemp[1]);
                        switch (stemp[0])
                        {
                            case "cc":
                                ascc[index] = obj.audio;
                                break;
                            case "dj":
                                asdj[index] = obj.audio;
                                break;
                            case "hd":
                                ashd[index] = obj.audio;
                                break;
                            case "djd":
                                asdjd[index] = obj.audio;
                                break;
                        }
                    }
                }

            }

            if (MainPar)
            {
                // Six lists per kind, matching the six audio slots; a particle index above 5
                // throws.
                pshd = new List<ParticleSystem>[6];
                pscc = new List<ParticleSystem>[6];
                psdj = new List<ParticleSystem>[6];
                psdjd = new List<ParticleSystem>[6];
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

                string pname;
                GameObject objTemp;
                string[] ptemp;
                int indexp = 0;
                for (int i = 0; i < MainPar.transform.childCount; i++)
                {
                    objTemp = MainPar.transform.GetChild(i).gameObject;
                    pname = objTemp.name;
                    // A child named "find" means particle systems placed inside the model
                    // hierarchy are collected too, by their own "<kind> <index>" names.
                    if (pname == "find")
                    {
                        FindParticleForMoved(MainGob);
                    }
                    else
                    {
                        ptemp = pname.Split(new char[] { ' ' });
                        indexp = System.Convert.ToInt32(ptemp[1]);


                        switch (ptemp[0])
                        {
                            case "cc":
                                pscc[indexp].Add(objTemp.particleSystem);
                                break;
                            case "dj":
                                psdj[indexp].Add(objTemp.particleSystem);
                                break;
                            case "hd":
                                pshd[indexp].Add(objTemp.particleSystem);
                                break;
                            case "djd":
                                psdjd[indexp].Add(objTemp.particleSystem);
                                break;

                        }
                    }
                }
                // Runs after every list is filled, so the recorded sizes and speeds cover all
                // collected systems in the order ScaleParticle later uses.
                InitControllParticle();



            }

            // Clip counting: a clip counts only if every lower index also exists.
            if (MainGob.animation != null)
            {
                MainGob.animation.Stop();
                // Stops at the first gap, so clips "cc 0", "cc 1" and "cc 3" give Clipcc = 1; cc
                // and dj are checked up to index 7.
                for (int i = 0; i < 8; i++)
                {
                    if (null != MainGob.animation.GetClip(Animations[0] + " " + i.ToString()))
                    {
                        Clipcc = i;
                    }
                    else
                    {
                        break;
                    }
                }
                for (int i = 0; i < 8; i++)
                {
                    if (null != MainGob.animation.GetClip(Animations[1] + " " + i.ToString()))
                    {
                        Clipdj = i;
                    }
                    else
                    {
                        break;
                    }
                }
                // hd clips are checked only up to ashd.Length - 1 = 5, matching the sound and
                // particle slots an hd step can use.
                for (int i = 0; i < ashd.Length; i++)
                {
                    if (null != MainGob.animation.GetClip(Animations[2] + " " + i.ToString()))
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
            // Reached only if every step above succeeded.
            Init = true;
        }
        catch (System.Exception ex)
        {
            // Appends the error to ControlGloble.DebugMessage and also logs it, tagged with the
            // card name.
            ControlGloble.DebugMessage += "\r\n Cname: " + ex.Message;
            Debug.Log("++++++++++++++++++" + cname + ": " + ex.Message);
        }
    }

    /// <summary>
    /// Stops every hd, dj and cc source, but stops djd sources only when isall is true, so a djd
    /// loop keeps playing through tap sequences.
    /// </summary>
    void ControlAllAudio(bool play, bool isall)
    {
        for (int i = 0; i < ashd.Length; i++)
        {
            if (ashd[i])
            {
                ashd[i].Stop();
            }
        }
        for (int i = 0; i < asdj.Length; i++)
        {
            if (asdj[i])
            {
                asdj[i].Stop();
            }
        }
        for (int i = 0; i < ascc.Length; i++)
        {
            if (ascc[i])
            {
                ascc[i].Stop();
            }
        }

        if (isall)
        {
            for (int i = 0; i < asdjd.Length; i++)
            {
                if (asdjd[i])
                {
                    asdjd[i].Stop();
                }
            }
        }

    }

    /// <summary>
    /// Sets the volume of all four effect kinds; the cn and en voice sources are left unchanged. It
    /// is called with 0 when soundEffectType is 1 and with 1 when it is 0.
    /// </summary>
    void ControlAllAudio(float volume)
    {
        for (int i = 0; i < ashd.Length; i++)
        {
            if (ashd[i])
            {
                ashd[i].volume = volume;
            }
        }
        for (int i = 0; i < asdj.Length; i++)
        {
            if (asdj[i])
            {
                asdj[i].volume = volume;
            }
        }
        for (int i = 0; i < ascc.Length; i++)
        {
            if (ascc[i])
            {
                ascc[i].volume = volume;
            }
        }
        for (int i = 0; i < asdjd.Length; i++)
        {
            if (asdjd[i])
            {
                asdjd[i].volume = volume;
            }
        }
    }

    /// <summary>
    /// With play false, this stops playback and poses the model. Each clip is sampled at time 0
    /// with only that state enabled, dj 0 first and then cc 0, so the model ends on the first frame
    /// of cc 0 when that clip exists.
    /// </summary>
    void ControlAllAnimations(bool play)
    {
        if (MainGob.animation == null)
        {
            return;
        }
        if (!play)
        {
            MainGob.animation.wrapMode = WrapMode.Once;
            if (MainGob.animation.GetClipCount() > 0)
            {
                MainGob.animation.Stop();
            }

            if (MainGob.animation.GetClip("dj 0"))
            {
                MainGob.animation["dj 0"].time = 0;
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
    /// Walks the hierarchy depth-first. An object with a ParticleSystem is registered by its name
    /// and its children are not searched further, since InitPar handles nested systems. Objects
    /// without one are searched in turn.
    /// </summary>
    void FindParticleForMoved(GameObject obj)
    {
        int childCount = obj.transform.GetChildCount();
        GameObject parTemp;
        string pname;
        string[] ptemp;
        int index = 0;
        for (int i = 0; i < childCount; i++)
        {
            parTemp = obj.transform.GetChild(i).gameObject;
            if (parTemp.particleSystem)
            {
                pname = parTemp.name;
                ptemp = pname.Split(new char[] { ' ' });
                index = System.Convert.ToInt32(ptemp[1]);
                switch (ptemp[0])
                {
                    case "cc":
                        pscc[index].Add(parTemp.particleSystem);
                        break;
                    case "dj":
                        psdj[index].Add(parTemp.particleSystem);
                        break;
                    case "hd":
                        pshd[index].Add(parTemp.particleSystem);
                        break;
                    case "djd":
                        psdjd[index].Add(parTemp.particleSystem);
                        break;
                }
            }
            else
            {
                FindParticleForMoved(parTemp);
            }
        }
    }

    /// <summary>
    /// Records the original values of every collected system. cc and hd systems are set not to
    /// loop; dj and djd systems are set to loop.
    /// </summary>
    void InitControllParticle()
    {
        for (int i = 0; i < pscc.Length; i++)
        {
            for (int ii = 0; ii < pscc[i].Count; ii++)
            {
                InitPar(pscc[i][ii], psSize, psSpeed, false);
            }
        }
        for (int i = 0; i < psdj.Length; i++)
        {
            for (int ii = 0; ii < psdj[i].Count; ii++)
            {
                InitPar(psdj[i][ii], psSize, psSpeed, true);
            }
        }
        for (int i = 0; i < pshd.Length; i++)
        {
            for (int ii = 0; ii < pshd[i].Count; ii++)
            {
                InitPar(pshd[i][ii], psSize, psSpeed, false);
            }
        }

        for (int i = 0; i < psdjd.Length; i++)
        {
            for (int ii = 0; ii < psdjd[i].Count; ii++)
            {
                InitPar(psdjd[i][ii], psSize, psSpeed, true);
            }
        }
    }

    /// <summary>
    /// Rescales every system from its recorded original instead of its current value, so repeated
    /// calls do not compound: a stored size of 0.5 with offer 2 gives 1. It visits cc, dj, hd and
    /// djd in the same order as InitControllParticle.
    /// </summary>
    void ScaleParticle(float offer)
    {
        parCtlindex = 0;
        if (pscc != null && psdj != null)
        {
            List<ParticleSystem> list;
            for (int i = 0; i < pscc.Length; i++)
            {
                list = pscc[i];
                for (int ii = 0; ii < list.Count; ii++)
                {
                    ControllPar(list[ii], offer, psSize, psSpeed);
                }
            }
            for (int i = 0; i < psdj.Length; i++)
            {
                list = psdj[i];
                for (int ii = 0; ii < list.Count; ii++)
                {
                    ControllPar(list[ii], offer, psSize, psSpeed);
                }
            }
            for (int i = 0; i < pshd.Length; i++)
            {
                list = pshd[i];
                for (int ii = 0; ii < list.Count; ii++)
                {
                    ControllPar(list[ii], offer, psSize, psSpeed);
                }
            }
            for (int i = 0; i < psdjd.Length; i++)
            {
                list = psdjd[i];
                for (int ii = 0; ii < list.Count; ii++)
                {
                    ControllPar(list[ii], offer, psSize, psSpeed);
                }
            }
        }
    }

    /// <summary>
    /// Sets loop on every collected system and then plays or stops it, including its children. djd
    /// systems are included only when isall is true.
    /// </summary>
    void ControlParticle(bool play, bool loop, bool isall)
    {
        if (pscc != null && psdj != null)
        {
            List<ParticleSystem> list;
            for (int i = 0; i < pscc.Length; i++)
            {
                list = pscc[i];
                for (int ii = 0; ii < list.Count; ii++)
                {
                    list[ii].loop = loop;
                    if (play)
                    {
                        list[ii].Play(true);
                    }
                    else
                    {
                        list[ii].Stop(true);
                    }
                }
            }
            for (int i = 0; i < psdj.Length; i++)
            {
                list = psdj[i];
                for (int ii = 0; ii < list.Count; ii++)
                {
                    list[ii].loop = loop;
                    if (play)
                    {
                        list[ii].Play(true);
                    }
                    else
                    {
                        list[ii].Stop(true);
                    }
                }
            }
            for (int i = 0; i < pshd.Length; i++)
            {
                list = pshd[i];
                for (int ii = 0; ii < list.Count; ii++)
                {
                    list[ii].loop = loop;
                    if (play)
                    {
                        list[ii].Play(true);
                    }
                    else
                    {
                        list[ii].Stop(true);
                    }
                }
            }

            if (isall)
            {
                for (int i = 0; i < psdjd.Length; i++)
                {
                    list = psdjd[i];
                    for (int ii = 0; ii < list.Count; ii++)
                    {
                        list[ii].loop = loop;
                        if (play)
                        {
                            list[ii].Play(true);
                        }
                        else
                        {
                            list[ii].Stop(true);
                        }
                    }
                }
            }



        }
    }

    /// <summary>
    /// Pre-order recursion: a parent's values are appended before its children's. A child without a
    /// ParticleSystem is skipped along with its whole subtree.
    /// </summary>
    void InitPar(ParticleSystem ps, List<float> size, List<float> speed, bool loop)
    {
        size.Add(ps.startSize);
        speed.Add(ps.startSpeed);
        ps.loop = loop;
        int childCount = ps.transform.GetChildCount();
        if (childCount > 0)
        {
            ParticleSystem tempPs;
            for (int i = 0; i < childCount; i++)
            {
                tempPs = ps.transform.GetChild(i).gameObject.particleSystem;
                if (!tempPs) continue;
                InitPar(tempPs, size, speed, loop);
            }
        }

    }

    /// <summary>
    /// Mirrors InitPar's traversal so that parCtlindex pairs each system with its own recorded size
    /// and speed. Adding or removing systems after initialisation would shift the pairing.
    /// </summary>
    void ControllPar(ParticleSystem ps, float offer, List<float> size, List<float> speed)
    {
        ps.startSize = size[parCtlindex] * offer;
        ps.startSpeed = speed[parCtlindex] * offer;
        parCtlindex++;
        int childCount = ps.transform.GetChildCount();
        if (childCount > 0)
        {
            ParticleSystem tempPs;
            for (int i = 0; i < childCount; i++)
            {
                tempPs = ps.transform.GetChild(i).gameObject.particleSystem;
                if (!tempPs) continue;

                ControllPar(tempPs, offer, size, speed);
            }
        }
    }

    /// <summary>
    /// Applies loop and play or stop to descendant systems only; ps itself is left unchanged.
    /// </summary>
    void ControllPar(ParticleSystem ps, bool play, bool loop)
    {
        int childCount = ps.transform.GetChildCount();
        if (childCount > 0)
        {
            ParticleSystem tempPs;
            for (int i = 0; i < childCount; i++)
            {
                tempPs = ps.transform.GetChild(i).gameObject.particleSystem;
                if (!tempPs) continue;
                tempPs.loop = loop;
                if (play)
                {
                    tempPs.Play(true);
                }
                else
                {
                    tempPs.Stop(true);
                }
                ControllPar(tempPs, play, loop);
            }
        }
    }


    public void OnTrackingFound()
    {
        isFound = true;
        ControlGloble.IsFound = true;



        // Snapshot of the setting, so Update can react when it changes later.
        ControlGloble.soundEffectTypeTemp = ControlGloble.soundEffectType;
        if (ControlGloble.soundEffectTypeTemp == 1)
        {
            ControlAllAudio(0);
        }
        else if (ControlGloble.soundEffectTypeTemp == 0)
        {
            ControlAllAudio(1);
        }
        // Rescales particles and the model to the current shared scale before anything starts
        // playing.
        ScaleParticle(ControlGloble.gobScale);
        transform.localScale = new Vector3(ControlGloble.gobScale, ControlGloble.gobScale, ControlGloble.gobScale);

        SceneDjIndex = 0;
        SceneHdIndex = 0;
        isTestAniHd = false;

        if (ControlGloble.CwordsType == 1)
        {
            ControlGloble.Cwords = cname;
        }
        if (ControlGloble.CwordsType == 0)
        {

            ControlGloble.Cwords = ControlGloble.CardName[cname];
        }
        ControlGloble.CwordsTypeTemp = ControlGloble.CwordsType;
        // soundType 2 plays no voice; 0 plays the cn clip and 1 plays the en clip.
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


        // If a cc 0 intro sound exists, it plays once and the dj 0 and djd 0 loops are left for
        // Update to start after the cc clip. Otherwise the loops start now.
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
        // Only the first system in slot 0 of each kind is started here.
        if (pscc != null && pscc[0].Count > 0)
        {
            pscc[0][0].loop = false;
            pscc[0][0].Play(true);
        }
        if (psdjd != null && psdjd[0].Count > 0)
        {
            psdjd[0][0].loop = true;
            psdjd[0][0].Play(true);
        }
        if (psdj != null && psdj[0].Count > 0)
        {
            psdj[0][0].loop = true;
            psdj[0][0].Play(true);
        }
        // Restores idle scrolling and clears any leftover press state from a previous tracking
        // session.
        UVSpeed = -1;
        HdTimeOut = false;

    }

    public void OnTrackingLost()
    {

        isFound = false;
        ControlGloble.IsFound = false;
        // Cleanup is skipped if StartInit failed, because the model and its slots may be
        // incomplete.
        if (Init)
        {
            ControlAllAnimations(false);
            ControlParticle(false, false, true);
            ControlAllAudio(false, true);
        }
    }

    void TouchDispose()
    {
        // Two or more fingers belong to the pinch, not a tap.
        if (Input.touchCount >= 2)
        {
            return;
        }
        // A tap while an hd clip is already playing is ignored. JianSu = 1 starts the decay of the
        // texture scroll.
        if (!isTestAniHd)
        {
            JianSu = 1;
            if (MainGob.animation != null && MainGob.animation.GetClip("hd " + SceneHdIndex))
            {
                MainGob.animation.wrapMode = WrapMode.Once;
                MainGob.animation.CrossFade("hd " + SceneHdIndex);
                isTestAniHd = true;
            }
            // 暂停所有音效
            ControlAllAudio(false, false);
            // 停止所有粒子
            ControlParticle(false, false, false);
            // 开启粒子
            if (pshd != null && pshd[SceneHdIndex].Count > 0)
            {
                // hd particles run once; slot SceneHdIndex pairs with clip "hd <SceneHdIndex>".
                for (int i = 0; i < pshd[SceneHdIndex].Count; i++)
                {
                    pshd[SceneHdIndex][i].loop = false;
                    pshd[SceneHdIndex][i].Play(true);
                }
            }



            // 开启相应音效
            if (ashd[SceneHdIndex])
            {
                if (!ashd[SceneHdIndex].isPlaying)
                {
                    ashd[SceneHdIndex].Play();//播放 hd 动画之前，的声效
                }
            }

            if (ControlGloble.soundType == 0)
            {
                if (ascn)
                {
                    if (!ascn.isPlaying)
                    {
                        ascn.Play();
                    }
                }
            }
            else if (ControlGloble.soundType == 1)
            {
                if (asen)
                {
                    if (!asen.isPlaying)
                    {
                        asen.Play();
                    }
                }
            }
        }
    }

    void Update()
    {
        // A nonzero VELVOVIO_MainGUI.setting pauses all per-frame handling, including input.
        if (VELVOVIO_MainGUI.setting != 0)
        {
            return;
        }
		
        if (isFound)
        {


            TechControl();
            if (JianSu == 1)
            {
                // Starting from -1, 0.92^n falls to 0.1 or below at n = 28 frames (about 0.097),
                // and then scrolling stops until the sequence returns to step 0.
                UVSpeed *= 0.92f;
                if (Mathf.Abs(UVSpeed) <= 0.1f)
                {
                    UVSpeed = 0;
                    JianSu = 0;
                }
            }
            // Once the intro clip has finished, this switches to the looping dj 0 clip and its
            // sounds.
            if (isTestAniCc)
            {
                if (!MainGob.animation.isPlaying)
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


            }
            if (isTestAniHd)
            {
                // 动画播放是否结束
                if (!MainGob.animation.IsPlaying("hd " + SceneHdIndex.ToString()))
                {
                    isTestAniHd = false;
                    // 动画播放结束后，播放相应的 dj 动画，


                    SceneDjIndex++;
                    SceneHdIndex++;

                    // With Cliphd = 2 (hd 0 to hd 2), the index runs 0, 1, 2, 3 and then wraps to
                    // 0.
                    if (SceneHdIndex > Cliphd)
                    {
                        SceneHdIndex = 0;
                        SceneDjIndex = 0;
                    }



                    if (MainGob.animation.GetClip("dj " + SceneDjIndex))
                    {
                        MainGob.animation.wrapMode = WrapMode.Loop;
                        MainGob.animation.CrossFade("dj " + SceneDjIndex);
                    }
                    ControlAllAudio(false, false);
                    // Stops cc, dj and hd particles, leaving them set to loop; djd systems keep
                    // running.
                    ControlParticle(false, true, false);

                    if (asdj[SceneDjIndex])
                    {
                        asdj[SceneDjIndex].loop = true;
                        asdj[SceneDjIndex].Play();
                    }
                    // 开启粒子
                    if (psdj != null && psdj[SceneDjIndex].Count > 0)
                    {
                        for (int i = 0; i < psdj[SceneDjIndex].Count; i++)
                        {
                            psdj[SceneDjIndex][i].loop = true;
                            psdj[SceneDjIndex][i].Play(true);
                        }
                    }
                    // Back at the first step, so idle scrolling resumes.
                    if (SceneDjIndex == 0)
                    {
                        UVSpeed = -1;
                    }
                }

            }
            // Pinch updates the shared scale, which is then applied to the model and its particles
            // every frame.
            DoubleTouchControl();
            transform.localScale = new Vector3(ControlGloble.gobScale, ControlGloble.gobScale, ControlGloble.gobScale);
            ScaleParticle(ControlGloble.gobScale);
            // Volume is changed only when the setting differs from the last value applied.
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
            // The caption is refreshed only when the caption mode changes.
            if (ControlGloble.CwordsTypeTemp != ControlGloble.CwordsType)
            {
                if (ControlGloble.CwordsType == 1)
                {
                    ControlGloble.Cwords = cname;
                }
                if (ControlGloble.CwordsType == 0)
                {

                    ControlGloble.Cwords = ControlGloble.CardName[cname];
                }
                ControlGloble.CwordsTypeTemp = ControlGloble.CwordsType;
            }
            UVX += UVSpeed * Time.deltaTime;
            LuMian.renderer.material.SetTextureOffset("_MainTex", new Vector2(UVX, 0));//设置图片的偏移值

        }
    }

    /// <summary>
    /// Mouse version of TechControl. Pressing over the GUI is ignored, and a release within 0.3 s
    /// whose ray hits MainGob's collider counts as a tap. Dragging rotates at 50 instead of 20.
    /// </summary>
    void TechControlForWin()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (ControlGloble.GuiRectTest(ControlGloble.InputPosition()))
            {
                return;
            }
            HdTimeOut = false;
            Invoke("TestTimeOut", 0.3f);
        }

        if (Input.GetMouseButtonUp(0))
        {
            if (ControlGloble.GuiRectTest(ControlGloble.InputPosition()))
            {
                return;
            }
            if (Input.touchCount == 0 && !HdTimeOut)
            {
                CancelInvoke("TestTimeOut");
                Ray ray = Camera.mainCamera.ScreenPointToRay(ControlGloble.InputPosition());    //转换ray
                RaycastHit hit;
                bool isCollider = MainGob.collider.Raycast(ray, out hit, Mathf.Infinity);
                if (isCollider)
                {
                    if (isTestAniCc)
                    {
                        isTestAniCc = false;
                    }


                    TouchDispose();

                }
            }

            TouchDown = false;
        }

        if (TouchDown)
        {
            TouchDownPos = ControlGloble.InputPosition().x;
            transform.Rotate(Vector3.up, -(TouchDownPos - LastTouchDownPos) * Time.deltaTime * 50, Space.World);
            ControlGloble.ModelAng = transform.localRotation.eulerAngles.y;
            LastTouchDownPos = TouchDownPos;
        }
        else
        {
            Vector3 temp = transform.localRotation.eulerAngles;
            temp.y = ControlGloble.ModelAng;
            transform.localRotation = Quaternion.Euler(temp);
        }
    }


    /// <summary>
    /// Touch input for the first finger. A touch that ends before TestTimeOut fires is a tap; a
    /// longer hold becomes a horizontal drag that rotates the card.
    /// </summary>
    void TechControl()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                // 判断时候点击到GUI上
                if (ControlGloble.GuiRectTest(ControlGloble.InputPosition()))
                {
                    isCanalEvent = true;
                    return;
                }
                else
                {
                    isCanalEvent = false;
                }
                HdTimeOut = false;
                // If the finger is still down after 0.3 s, TestTimeOut turns the press into a
                // drag.
                Invoke("TestTimeOut", 0.3f);//延时一段时间执行某方法

            }


            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (isCanalEvent)
                {
                    return;
                }
                if (!HdTimeOut)
                {
                    CancelInvoke("TestTimeOut");
                    Ray ray = Camera.mainCamera.ScreenPointToRay(ControlGloble.InputPosition());
                    RaycastHit hit;
                    // The ray is tested only against MainGob's own collider, so other objects
                    // cannot block the tap.
                    bool isCollider = MainGob.collider.Raycast(ray, out hit, Mathf.Infinity);
                    if (isCollider)
                    {
                        if (isTestAniCc)
                        {
                            // Clearing this keeps Update from switching to dj 0 later, because the
                            // hd clip takes over.
                            isTestAniCc = false;
                        }

                        TouchDispose();
                    }
                }

                TouchDown = false;
            }
        }
        if (TouchDown)
        {
            TouchDownPos = ControlGloble.InputPosition().x;
            // Rotation is about world up: moving 30 px in a 0.02 s frame turns the model by -(30 ×
            // 0.02 × 20) = -12 degrees.
            transform.Rotate(Vector3.up, -(TouchDownPos - LastTouchDownPos) * Time.deltaTime * 20, Space.World);
            ControlGloble.ModelAng = transform.localRotation.eulerAngles.y;
            LastTouchDownPos = TouchDownPos;
        }
        else
        {
            // When not dragging, the yaw is forced to the shared ControlGloble.ModelAng every
            // frame.
            Vector3 temp = transform.localRotation.eulerAngles;
            temp.y = ControlGloble.ModelAng;
            transform.localRotation = Quaternion.Euler(temp);
        }


    }

    /// <summary>
    /// Invoked 0.3 s after a press. Both positions start at the current x, so the first drag frame
    /// rotates by zero.
    /// </summary>
    void TestTimeOut()
    {
        HdTimeOut = true;
        TouchDown = true;
        LastTouchDownPos = TouchDownPos = ControlGloble.InputPosition().x;
    }

    /// <summary>
    /// Two fingers cancel any drag and set HdTimeOut, so lifting a finger is not taken as a tap.
    /// The starting distance and scale are captured on the first two-finger frame.
    /// </summary>
    void DoubleTouchControl()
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
            {
                isDoubleTouch = false;
            }
        }
        if (isDoubleTouch)
        {
            float dis = Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
            dis -= doubleTouchDownDis;
            // For example, fingers that start 200 px apart and are now 500 px apart give +0.9, so
            // a scale of 1 becomes 1.9, clamped to the range 1 to 4.
            ControlGloble.gobScale = ControlGloble.gobScaleTemp + dis * 0.003f;
            ControlGloble.gobScale = Mathf.Clamp(ControlGloble.gobScale, 1, 4);

        }
    }

    public void OnGameOver()
    {
        
    }
}
