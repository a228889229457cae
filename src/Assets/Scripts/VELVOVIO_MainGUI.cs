/*
 * Runs the on-screen controls for an AR view: a settings panel with two slide toggles, sound and
 * language buttons, a caption switch, a screenshot button, seven help pages, and two slider bars
 * that set ControlGloble.gobScale and ControlGloble.ModelAng. Start uses the exact screen size to
 * pick an image folder and one of two layouts (drawState 0 for phones and Android, 1 for the two
 * pad sizes), then precomputes rects against a 4:3 box. Each frame, Update reads pointer press,
 * hold and release, hit-tests knobs and buttons with pengzhuang, and writes the results into
 * fields and ControlGloble. OnGUI runs the screenshot timers and calls drawPhone or drawIosIpad,
 * which draw from those same fields. Knob positions are stored in screen pixels and converted to
 * and from the ControlGloble values, so Update and the draw methods must keep matching rects and
 * formulas.
 */
using UnityEngine; 

/// <summary>
/// Most coordinates are written against one of two design canvases. One is 2048x1536, scaled by
/// scw/2048 and sch/1536. The other is 1920x1080, scaled by Screen.width/1920 and
/// Screen.height/1080. For example, a design value of 418 on a 1280-wide screen becomes
/// 1280/1920*418 ≈ 278.7 pixels. Unity calls Start once, then Update and OnGUI every frame, and all
/// three read and write the fields below.
/// </summary>
public class VELVOVIO_MainGUI : MonoBehaviour {
	/// <summary>
	/// Three screen regions rebuilt by Start for the active layout; public and static, so they can
	/// be read without an instance. Start assigns them once, then overwrites all three in whichever
	/// drawState branch runs.
	/// </summary>
	public static Rect[] GuiRect = new Rect[3];
	public static float jishi = 0;
	/// <summary>
	/// Selects the layout for both Update and OnGUI. Start sets it to 1 only for 2048x1536 and
	/// 1024x768 screens and never sets it back to 0, so as a static it keeps 1 across later Start
	/// calls. Any value other than 0 or 1 leaves input unhandled and draws only the version label.
	/// </summary>
	public static int drawState = 0;//0表示安卓,1表示ios
	/// <summary>
	/// Screen mode shared by both draw methods: 0 shows the main overlay, 1 adds the settings
	/// panel, 2 replaces everything with the help pages. Update hit-tests the two toggle knobs only
	/// while this is 1.
	/// </summary>
	public static int setting=0;
	private Rect setbtnRect;
	private Rect helpbtnRect;
	private Rect closebtnRect;
	private Rect settingbackRect;
	private Rect kuangRect; 
	private Rect setCloseRect;
	private Rect twocolorRect1;
	private Rect twocolorRect2;
	private Rect shotBtnRect;
	private Texture2D twocolor;
	private Texture2D whiteBtn;
	private Texture2D displayfont2D;
	private Texture2D setBtn;
	private Texture2D shipinTwoColorTexture;
	private Texture2D yinxiaoTwoColorTexture;
	/// <summary>
	/// Left x in GUI pixels of the first toggle knob. Held drags move it freely along the track,
	/// and release snaps it to one end, which also sets shibao.
	/// </summary>
	private float shibin;//视频whitebtn的位置;
	/// <summary>
	/// Same as shibin for the second toggle. The end it snaps to picks
	/// ControlGloble.soundEffectType: the right end gives 0, the left end gives 1.
	/// </summary>
	private float yinxiao;
	/// <summary>
	/// Top y in GUI pixels of the scale knob; Update converts it into ControlGloble.gobScale and
	/// the draw methods convert back.
	/// </summary>
	private float laywz;//缩放拉条
	/// <summary>
	/// Left x in GUI pixels of the rotation knob; Update converts it into ControlGloble.ModelAng
	/// and the draw methods convert back.
	/// </summary>
	private float laxwz;//旋转
	/// <summary>
	/// Which toggle knob the current press grabbed: 0 none, 1 shibin, 2 yinxiao. Cleared on
	/// release, after the snap.
	/// </summary>
	private int wbState=0;
	/// <summary>
	/// Pointer x from the previous frame, so each hold step adds only the movement since then
	/// instead of the whole drag distance.
	/// </summary>
	private float wbx;
	/// <summary>
	/// Last pointer coordinate for the bar being dragged: flipped y for the scale bar, x for the
	/// rotation bar.
	/// </summary>
	private float ltp;
	/// <summary>
	/// Bar grabbed by the current press: 0 none, 1 scale, 2 rotation. While it is nonzero, the draw
	/// methods stop recomputing that knob from ControlGloble, so an ongoing drag is not overwritten
	/// every frame.
	/// </summary>
	private int ltstate=0;
	/// <summary>
	/// Only 1 and 2 occur here. Each maps to a ControlGloble.soundType/CwordsType pair: 1 gives
	/// 1/1, 2 gives 0/0.
	/// </summary>
	public static int languagestate;//语音设置默认为1中文;
	/// <summary>
	/// When false, the language buttons are neither drawn nor hit-tested. Turning it back on also
	/// turns sound back on.
	/// </summary>
	private bool displaylan;
	/// <summary>
	/// Sound-on flag. Turning it off writes soundType 2; turning it on restores the
	/// soundType/CwordsType pair for languagestate.
	/// </summary>
	private bool fasheng=true;
	public GUIStyle myStyle;
	public GUIStyle myStyle1;
	public GUIStyle myStyle2;
	private bool displayFont;
	private float bili;
	private float biliw;
	private float bilih;
	/// <summary>
	/// scw x sch is the largest 4:3 box that fits the screen, set in Start. Dividing by 2048 and
	/// 1536 scales design values into that box.
	/// </summary>
	private float scw;
	private float sch;
	private int scwtmp;
	/// <summary>
	/// Help page index, held within 1..7 by the page arrows. It is not reset when help closes, so
	/// help reopens on the page last shown.
	/// </summary>
	private int helppage=1;
	private bool helptx=true;
	/// <summary>
	/// Resources folder prefix chosen in Start by exact screen size. Every Resources.Load built
	/// from it needs a texture of that name in the folder, otherwise the load yields null and
	/// nothing is drawn for it.
	/// </summary>
	private string wenjianjia="velvovioImages/";
	private string helpbackfile;
	/// <summary>
	/// While true, both draw methods show only a full-screen intro image and its close button.
	/// Closing it sets this false, and nothing here sets it true again.
	/// </summary>
	private bool helppagebool=true;
	/// <summary>
	/// Text drawn inside the help scroll views. It is assigned by page number after the views are
	/// drawn, so each label renders the value left from the previous GUI event.
	/// </summary>
	private string jieshao;
	/// <summary>
	/// One scroll offset per help page, so each page keeps its own position while paging back and
	/// forth.
	/// </summary>
	private Vector2 scrollPosition3;
	private Vector2 scrollPosition4;
	private Vector2 scrollPosition5;
	private Vector2 scrollPosition6;
	private Vector2 scrollPosition7;
	private string banbenhao="版本V3.0";//程序显示版本号
	/// <summary>
	/// Start reads it to place the first toggle knob at the matching end and choose the green or
	/// white track; a release in Update sets it from where that knob snaps.
	/// </summary>
	public static bool shibao;//视频状态
	private bool isPad;
	private float helpjs;
	private bool iphon4;//是否是iphon4
	/// <summary>
	/// Set by GetCapture. OnGUI waits until yidongtime is at least 3 seconds old before handing the
	/// saved file name to the Android activity.
	/// </summary>
	private bool yidongtupian;
	private float yidongtime;
	private string imagename;
	/// <summary>
	/// A capture is pending; OnGUI runs GetCapture once jiepingtime is more than 2 seconds old,
	/// then clears this.
	/// </summary>
	private bool jieping;
	private float jiepingtime;
	/// <summary>
	/// While true, OnGUI draws only the logo texture and skips every other control, for 4 seconds
	/// from jiepingtime. The capture at 2 seconds therefore contains the logo and no buttons.
	/// </summary>
	private bool jiepingych;
	private float jiepingyctime;
	/// <summary>
	/// Start turns the default 0 into 1. The caption button flips it between 1 and 2, and captions
	/// are drawn only in 1.
	/// </summary>
	private int displayfont;//1注释模式2脱离模式

	/// <summary>
	/// Names the file after the current tick count so repeated captures get distinct names, asks
	/// Unity to write the screenshot, then starts the 3-second wait that OnGUI checks before the
	/// Android call. Only called from OnGUI, after jieping has been pending for 2 seconds.
	/// </summary>
	void GetCapture()
	{
		imagename =System.DateTime.Now.Ticks.ToString()+".png";
		Application.CaptureScreenshot(imagename);
		yidongtupian=true;
		yidongtime=Time.time;
	}
	/// <summary>
	/// Picks the image folder and layout from the exact screen size, fits the 4:3 design box,
	/// resets language and sound settings, then builds every rect and loads the first textures for
	/// the chosen layout. A size not listed keeps the Android folder and whatever drawState already
	/// holds. Update and OnGUI rely on the rects and knob positions set here.
	/// </summary>
	void Start () {
		helpjs=Time.time;
		wenjianjia = "velvovioImages/Android/";
		if(Screen.width == 1136 && Screen.height == 640)
		{
			wenjianjia = "velvovioImages/5s/";
		}
		else if(Screen.width == 960 && Screen.height == 640)
		{
			wenjianjia = "velvovioImages/SmallfourThree/";
			iphon4=true;
		}
		else if(Screen.width == 480 && Screen.height == 320)
		{
			wenjianjia = "velvovioImages/SmallfourThree/";
			iphon4=true;
		}
		else if(Screen.width == 2048 && Screen.height == 1536)
		{
			wenjianjia = "velvovioImages/pad/";
			isPad =true;
			drawState=1;
		}
		else if(Screen.width == 1024 && Screen.height == 768)
		{
			wenjianjia = "velvovioImages/pad/";
			isPad =true;
			drawState=1;
		}
		// Height over width: 1536/2048 = 0.75 is the exact 4:3 case, 640/1136 ≈ 0.563 is a wide
		// screen. This local hides the field of the same name.
		float bili=(float)Screen.height/(float)Screen.width;//计算长宽比,做ios不同屏幕适配
		helpbackfile="helpBack";
		// Taller than 4:3 keeps the full width, wider keeps the full height. Integer division
		// happens first, so on 1136x640 scw = 640/3*4 = 213*4 = 852 and sch = 640. biliw comes out
		// 0 in every branch, because scw equals Screen.width in the first one.
		if(bili>0.75f)
		{
			scw=Screen.width;//标准宽度
			sch=Screen.width/4*3;//标准高度
			biliw=(Screen.width-scw)/2;//空间宽度比例
			bilih=0;
		}
		else if(bili==0.75f)
		{
			scw=Screen.width;//标准宽度
			sch=Screen.height;
			biliw=0;
			bilih=0;
			
		}
		else
		{
			scw=Screen.height/3*4;
			sch=Screen.height;
			biliw=0;
			bilih=0;
		}
		// Every help scroll view starts at its top-left.
		scrollPosition3[0]=0;
		scrollPosition3[1]=0;
		scrollPosition4[0]=0;
		scrollPosition4[1]=0;
		scrollPosition5[0]=0;
		scrollPosition5[1]=0;
		scrollPosition6[0]=0;
		scrollPosition6[1]=0;
		scrollPosition7[0]=0;
		scrollPosition7[1]=0;
		// 0 is the field's default, so the first Start turns captions on.
		if(displayfont==0)
		{
			displayfont=1;//显示注释
		}
		wbState=0;
		fasheng=true;
		ltstate=0;
		// Language resets to 1 on each Start, and the matching soundType/CwordsType pair is pushed
		// to ControlGloble at once.
		languagestate=1;
		if(languagestate==1)
		{
			ControlGloble.soundType=1;
			ControlGloble.CwordsType=1;
		}
		else if(languagestate==2)
		{
			ControlGloble.soundType=0;
			ControlGloble.CwordsType=0;
		}	
		displayFont = true;
		displaylan = true;
		// Font sizes scale with width from a 1024-pixel reference using integer math: on a
		// 1920-wide screen, 45*1920/1024 = 84, 20*1920/1024 = 37 and 28*1920/1024 = 52.
		myStyle.fontSize=45*Screen.width/1024;
		myStyle1.fontSize=20*Screen.width/1024;
		myStyle2.fontSize = 28*Screen.width/1024;
		//可移动的UI的位置
		GuiRect[0]= new Rect(biliw+scw/2048.0f*1865,biliw+sch/1536.0f*76,scw/2048.0f*84,sch/1536.0f*519);
		GuiRect[1]= new Rect(biliw+scw/2048.0f*615,biliw+sch/1536.0f*12,scw/2048.0f*765,sch/1536.0f*99);
		GuiRect[2]= new Rect(biliw,sch/1536.0f*126,scw/2048.0f*370,sch/1536.0f*310);
		//视频/音效
		ControlGloble.soundEffectType = 0;
		// Pad layout: rects scale from the 2048x1536 design through scw and sch and are centred
		// horizontally with (Screen.width-scw)/2. Textures come from velvovioImages directly, not
		// from wenjianjia.
		if(drawState==1)
		{
			setBtn=(Texture2D)Resources.Load("velvovioImages/SettingBtnU",typeof(Texture2D));
			
			GuiRect[0]=new Rect((Screen.width-scw)/2F+scw/2048.0f*550,(Screen.height-sch)/2F+sch/1536.0f*1400,scw/2048.0f*928,sch/1536.0f*137);
			GuiRect[1]=new Rect((Screen.width-scw)/2F+scw/2048.0f*220,(Screen.height-sch)/2F+sch/1536.0f*896,scw/2048.0f*147,sch/1536.0f*639);
			GuiRect[2]=new Rect((Screen.width-scw)/2F+scw/2048.0f*36,(Screen.height-sch)/2F+sch/1536.0f*1080,scw/2048.0f*519,sch/1536.0f*444);
			
			closebtnRect=new Rect((Screen.width-scw)/2F+scw/2048.0f*1850,bilih+sch/1536.0f*10,scw/2048.0f*150,sch/1536.0f*154);
			settingbackRect=new Rect(scw/2048.0f*40,bilih+sch/1536.0f*30,scw/2048.0f*778,sch/1536.0f*743);
			setCloseRect=new Rect((Screen.width-scw)/2F+scw/2048.0f*1525,bilih+sch/1536.0f*226,scw/2048.0f*150,sch/1536.0f*154);
			displayfont2D=(Texture2D)Resources.Load("velvovioImages/dcxsBtn",typeof(Texture2D));
			setbtnRect=new Rect(scw/2048.0f*40,bilih+sch/1536.0f*30,scw/2048.0f*113,sch/1536.0f*113);
			shotBtnRect = new Rect(scw/2048.0f*40,bilih+sch/1536.0f*163,scw/2048.0f*113,sch/1536.0f*113);
			twocolor=(Texture2D)Resources.Load("velvovioImages/TwoColor",typeof(Texture2D));
			whiteBtn=(Texture2D)Resources.Load("velvovioImages/whiteBtn",typeof(Texture2D));
			kuangRect=new Rect((Screen.width-scw)/2F+scw/2048.0f*646.5f,bilih+sch/1536.0f*395.5f,scw/2048.0f*755,sch/1536.0f*745);
			// Place the knobs from the current ControlGloble values. Here gobScale 1 gives 1398
			// design units, and each 3 of scale moves the knob 410 units up. ModelAng 0 puts the
			// rotation knob at 685 and 360 puts it at 1318.
			laywz =Screen.height/1536.0f *(1398 - ((ControlGloble.gobScale - 1)/3.0f)*410);
			laxwz =(Screen.width-scw)/2F+scw/2048.0f *( 685 + (ControlGloble.ModelAng/360.0f )*633);
			
			
			// Put the first knob at the end matching shibao and load the matching track. The
			// second knob always starts at its right end, which agrees with soundEffectType 0 set
			// above.
			if(shibao)
			{
				shibin=Screen.width/2048.0f * 544;
				shipinTwoColorTexture=(Texture2D)Resources.Load("velvovioImages/GreenBack",typeof(Texture2D));
			}
			else
			{
				shibin=Screen.width/2048.0f * 446;
				shipinTwoColorTexture=(Texture2D)Resources.Load("velvovioImages/WhiteBack",typeof(Texture2D));
			}
			yinxiao=Screen.width/2048.0f * 544;
			yinxiaoTwoColorTexture=(Texture2D)Resources.Load("velvovioImages/GreenBack",typeof(Texture2D));
			helpbtnRect=new Rect(Screen.width-scw/2048.0f*194,bilih+sch/1536.0f*40,scw/2048.0f*140,sch/1536.0f*131);
		}
		else 
		{
			// Phone/Android layout: most rects use the 1920x1080 canvas directly, and textures
			// come from wenjianjia, which is velvovioImages/Android/ unless a phone size matched
			// above.
			setBtn=(Texture2D)Resources.Load(wenjianjia+"SettingBtnU",typeof(Texture2D));
			
			GuiRect[0]=new Rect(Screen.width/1920.0f*634,Screen.height/1080.0f*950,Screen.width/1920.0f*652,Screen.height/1080.0f*112);
			GuiRect[1]=new Rect(Screen.width-scw/2048.0f*220,bilih+sch/1536.0f*896,scw/2048.0f*147,sch/1536.0f*639);
			GuiRect[2]=new Rect(Screen.width/1920.0f*36,Screen.height/1080.0f*580,Screen.width/1920.0f*320,Screen.height/1080.0f*500);
			
			closebtnRect=new Rect((Screen.width-scw)/2F+scw/2048.0f*1850,bilih+sch/1536.0f*10,scw/2048.0f*150,sch/1536.0f*154);
			settingbackRect=new Rect(Screen.width/1920.0f*40,Screen.height/1080.0f*30,Screen.width/1920.0f*569,Screen.width/1920.0f*523);
			setCloseRect=new Rect((Screen.width-scw)/2F+scw/2048.0f*1525,bilih+sch/1536.0f*226,scw/2048.0f*150,sch/1536.0f*154);
			displayfont2D=(Texture2D)Resources.Load("velvovioImages/Android/dcxsBtn",typeof(Texture2D));
			setbtnRect=new Rect(Screen.width/1920.0f*40,bilih+Screen.height/1080.0f*30,Screen.width/1920.0f*150,Screen.height/1080.0f*150);
			shotBtnRect = new Rect(Screen.width/1920.0f*40,bilih+Screen.height/1080.0f*200,Screen.width/1920.0f*150,Screen.height/1080.0f*150);
			twocolor=(Texture2D)Resources.Load("velvovioImages/Android/TwoColor",typeof(Texture2D));
			whiteBtn=(Texture2D)Resources.Load("velvovioImages/Android/whiteBtn",typeof(Texture2D));
			kuangRect=new Rect((Screen.width-scw)/2F+scw/2048.0f*646.5f,bilih+sch/1536.0f*395.5f,scw/2048.0f*755,sch/1536.0f*745);
			// gobScale 1 puts the scale knob at 900 design units and 4 puts it at 602, the same
			// mapping Update uses. ModelAng 0 puts the rotation knob at 747 and 360 at 1130.
			laywz =Screen.height/1080.0f*( 900 - ((ControlGloble.gobScale - 1)/3.0f)*298);
			laxwz =Screen.width/1920.0f * (747 + (ControlGloble.ModelAng/360.0f )*383);
			
			
			// First knob at 418 (on) or 345 (off) design units, with the track texture to match.
			// The second knob starts at 418.
			if(shibao)
			{
				shibin=Screen.width/1920.0f * 418;
				shipinTwoColorTexture=(Texture2D)Resources.Load(wenjianjia+"GreenBack",typeof(Texture2D));

			}
			else
			{
				shibin=Screen.width/1920.0f * 345;
				shipinTwoColorTexture=(Texture2D)Resources.Load(wenjianjia+"WhiteBack",typeof(Texture2D));
			}
			yinxiao=Screen.width/1920.0f * 418;
			yinxiaoTwoColorTexture=(Texture2D)Resources.Load(wenjianjia+"GreenBack",typeof(Texture2D));
			helpbtnRect=new Rect(Screen.width-Screen.width/1920.0f*194,Screen.height/1080.0f*40,Screen.width/1920.0f*149,Screen.height/1080.0f*150);
		}
	}
	/// <summary>
	/// Turns pointer input into drag state each frame. A press hit-tests the knobs and records
	/// which one is grabbed; holding moves it by the pointer delta and clamps it; release snaps the
	/// toggles, handles the bottom-left buttons and clears the grab. Mouse y is flipped with
	/// Screen.height - y because Input counts from the bottom while GUI rects count from the top.
	/// </summary>
	void Update () {
		// On Android, Escape (the back key) or Home exits at once.
		if(Application.platform==RuntimePlatform.Android){
			if(Input.GetKeyDown(KeyCode.Escape)||Input.GetKeyDown(KeyCode.Home)){
				Application.Quit();
			}
		}
		// Pad input. The rects here must match the ones drawIosIpad draws, or taps miss the
		// visible knobs.
		if(drawState==1)
		{
			if(Input.GetMouseButtonDown(0))
			{
				// The toggle knobs respond only while the settings panel is open. If both rects
				// held the point, the later check would win and leave wbState at 2.
				if(setting==1)
				{
					int flag=pengzhuang(new Rect(shibin,bilih+sch/1536.0f*270,scw/2048.0f*116,sch/1536.0f*116),Input.mousePosition.x,Screen.height-Input.mousePosition.y);
					if(flag==1)
					{
						wbState=1;
						wbx=Input.mousePosition.x;   
					}
					flag=pengzhuang (new Rect(yinxiao,(bilih+sch/1536.0f*539),scw/2048.0f*116,sch/1536.0f*116),Input.mousePosition.x, Screen.height - Input.mousePosition.y);
					if(flag==1)
					{
						wbState=2;
						wbx=Input.mousePosition.x;   
					}
				}
				// Both bar knobs are tested in every mode, at the positions last stored in laywz
				// and laxwz.
				int flag1=pengzhuang(new Rect(Screen.width-scw/2048.0f*186,laywz,scw/2048.0f*85,sch/1536.0f*45),Input.mousePosition.x,Screen.height-Input.mousePosition.y);
				if(flag1==1)
				{
					ltstate=1;
					ltp=Screen.height-Input.mousePosition.y;
				}
				flag1=pengzhuang(new Rect(laxwz,bilih+sch/1536.0f*1430,scw/2048.0f*45,sch/1536.0f*85),Input.mousePosition.x,Screen.height-Input.mousePosition.y);
				if(flag1==1)
				{
					ltstate=2;
					ltp=Input.mousePosition.x;
				}
				
			}
			// Held: move the grabbed item by the pointer movement since the last frame, clamp it
			// to its track, and remember the pointer for the next frame.
			if(Input.GetMouseButton(0))
			{
				if(wbState!=0)
				{
					if(wbState==1)
					{
						// The track runs 446..544 design units. On a 2048-wide 4:3 screen, a knob
						// at 500 moved 60 pixels right reaches 560 and is clamped to 544.
						shibin=shibin+Input.mousePosition.x-wbx;
						if(shibin>biliw+scw/2048.0f*544)
						{
							shibin=biliw+scw/2048.0f*544;
						}
						else if(shibin<biliw+scw/2048.0f*446)
						{
							shibin=biliw+scw/2048.0f*446;
						}
						wbx=Input.mousePosition.x;
					}
					if(wbState==2)
					{
						yinxiao=yinxiao+Input.mousePosition.x-wbx;
						
						if(yinxiao>biliw+scw/2048.0f*544)
						{
							yinxiao=biliw+scw/2048.0f*544;
						}
						else if(yinxiao<biliw+scw/2048.0f*446)
						{
							yinxiao=biliw+scw/2048.0f*446;
						}
						wbx=Input.mousePosition.x;
					}
				}
				if(ltstate!=0)
				{
					if(ltstate==1)
					{
						// GUI y grows downward, so dragging down raises laywz toward the 1385
						// limit and dragging up lowers it toward 1005.
						laywz=laywz+ (Screen.height - Input.mousePosition.y ) - ltp;
						if(laywz>bilih+sch/1536.0f*1385)
						{
							laywz=bilih+sch/1536.0f*1385;
						}
						else if (laywz <bilih+ sch/1536.0f*1005){
							laywz=bilih+sch/1536.0f*1005;
						}
						ltp= Screen.height - Input.mousePosition.y;
						// Converts knob y back to scale, with 1265 as scale 1 and 380 units per 3
						// of scale. At height 1536, y 1265 gives 1, y 1005 gives (260/380)*3+1 ≈
						// 3.05, and y 1385 gives (-120/380)*3+1 ≈ 0.05.
						ControlGloble.gobScale= ((1265-laywz/(Screen.height/1536.0f))/380f)*3 + 1;
					}
					else if(ltstate==2)
					{
						// The rotation knob runs from 685 to 1318 design units, plus the centring
						// offset.
						laxwz=laxwz+Input.mousePosition.x-ltp;
						if(laxwz>=(Screen.width-scw)/2+scw/2048.0f*1318)
						{
							laxwz=(Screen.width-scw)/2+scw/2048.0f*1318;
						}
						else if (laxwz <=(Screen.width-scw)/2+ scw/2048.0f * 685){
							laxwz=(Screen.width-scw)/2+scw/2048.0f * 685;
						}
						ltp= Input.mousePosition.x;
						// The right end (1318) is 0 degrees and the left end (685) is 360. On a
						// 2048-wide 4:3 screen, x 1001.5 gives (316.5/633)*360 = 180.
						ControlGloble.ModelAng=((scw/2048.0f*1318-laxwz+(Screen.width-scw)/2)/(scw/2048.0f * 633) )*360;
					}
				}
			}
			// Release: finish any toggle drag with a snap, check taps on the bottom-left buttons,
			// then apply the last bar movement and drop the grab. These buttons react on release,
			// not on press.
			if(Input.GetMouseButtonUp(0))
			{
				if(wbState!=0)
				{
					if(wbState==1)
					{
						shibin=shibin+Input.mousePosition.x-wbx;
						// Snap to an end around 496 design units. Above it, the knob goes to 544
						// and shibao turns on; otherwise it goes to 446 and shibao turns off.
						if(shibin>biliw+scw/2048.0f*496)
						{
							shibin=biliw+scw/2048.0f*544;
							shibao=true;
						}
						else  if(shibin<=biliw+scw/2048.0f*496)
						{
							shibin=biliw+scw/2048.0f*446;
							shibao=false;
						}
					}
					if(wbState==2)
					{
						yinxiao=yinxiao+Input.mousePosition.x-wbx;
						if(yinxiao>biliw+scw/2048.0f*496)
						{
							yinxiao=biliw+scw/2048.0f*544;
						}
						else  if(yinxiao<=biliw+scw/2048.0f*496)
						{
							yinxiao=biliw+scw/2048.0f*446;
						}
						// Exact float equality holds here because the snap just assigned the very
						// same expression. The right end selects soundEffectType 0, the left end
						// 1.
						if(yinxiao==biliw+scw/2048.0f*544)
						{
							ControlGloble.soundEffectType=0;
						}
						if(yinxiao==biliw+scw/2048.0f*446)
						{
							ControlGloble.soundEffectType=1;
						}
					}
					wbState=0;
				}
				
				
				// A tap on the mute area flips fasheng. Off writes soundType 2 and leaves
				// CwordsType alone; on restores the pair for the current language.
				int flag=pengzhuang(new Rect(biliw+scw/2048.0f*50,bilih+sch/1536.0f*1310,scw/2048.0f*125,sch/1536.0f*147),Input.mousePosition.x,Screen.height-Input.mousePosition.y);
				if(flag==1)
				{
					fasheng=!fasheng;
					if(fasheng)
					{
						if(languagestate==1)
						{
							ControlGloble.soundType=1;
							ControlGloble.CwordsType=1;
						}
						if(languagestate==2)
						{
							ControlGloble.soundType=0;
							ControlGloble.CwordsType=0; 
						}
						
					}
					else
					{
						ControlGloble.soundType=2;
					}
				}
				// A tap on the next button flips displaylan. Turning it on also forces sound on
				// and reapplies the language pair; turning it off changes nothing else.
				flag=pengzhuang(new Rect(biliw+scw/2048.0f*175,bilih+sch/1536.0f*1310,scw/2048.0f*90,sch/1536.0f*147),Input.mousePosition.x,Screen.height-Input.mousePosition.y);
				if(flag==1)
				{
					displaylan=!displaylan;
					if(displaylan)
					{
						fasheng=true;
						if(languagestate==1)
						{
							ControlGloble.soundType=1;
							ControlGloble.CwordsType=1;
						}
						else if(languagestate==2)
						{
							ControlGloble.soundType=0;	
							ControlGloble.CwordsType=0;
						}
					}
				}
				// The language buttons respond only while shown, and each only from the other
				// language. The left one switches 1→2 (pair 0/0), the right one 2→1 (pair 1/1),
				// and both force sound on.
				if(displaylan)
				{
					flag=pengzhuang(new Rect(biliw+scw/2048.0f*267,bilih+sch/1536.0f*1318,scw/2048.0f*134,sch/1536.0f*123),Input.mousePosition.x,Screen.height-Input.mousePosition.y);
					if(flag==1 && languagestate==1)
					{
						languagestate=2;
						ControlGloble.soundType=0;
						ControlGloble.CwordsType=0;
						fasheng=true;
					}
					flag=pengzhuang(new Rect(biliw+scw/2048.0f*382,bilih+sch/1536.0f*1318,scw/2048.0f*134,sch/1536.0f*123),Input.mousePosition.x,Screen.height-Input.mousePosition.y);
					if(flag==1 && languagestate==2)
					{
						languagestate=1;
						ControlGloble.soundType=1;
						ControlGloble.CwordsType=1;
						fasheng=true;
					}
				}
				// Same bar step as during the hold, so movement in the release frame still reaches
				// ControlGloble. ltstate then returns to 0 and the draw methods resume following
				// ControlGloble.
				if(ltstate!=0)
				{
					if(ltstate==1)
					{
						laywz=laywz+ (Screen.height - Input.mousePosition.y ) - ltp;
						if(laywz>bilih+sch/1536.0f*1385)
						{
							laywz=bilih+sch/1536.0f*1385;
						}
						else if (laywz <bilih+ sch/1536.0f*1005){
							laywz=bilih+sch/1536.0f*1005;
						}
						ltp= Screen.height - Input.mousePosition.y;
						ControlGloble.gobScale= ((1265-laywz/(Screen.height/1536.0f))/380f)*3 + 1;		}
					else if(ltstate==2)
					{
						laxwz=laxwz+Input.mousePosition.x-ltp;
						if(laxwz>=(Screen.width-scw)/2+scw/2048.0f*1318)
						{
							laxwz=(Screen.width-scw)/2+scw/2048.0f*1318;
						}
						else if (laxwz <=(Screen.width-scw)/2+ scw/2048.0f * 685){
							laxwz=(Screen.width-scw)/2+scw/2048.0f * 685;
						}
						ltp= Input.mousePosition.x;
						ControlGloble.ModelAng=((scw/2048.0f*1318-laxwz+(Screen.width-scw)/2)/(scw/2048.0f * 633) )*360;
					}
					ltstate=0;
				}
			}
		}
		else if(drawState==0)//android拖动条
		{
			// Android/phone input, with the same flow as the pad block but in 1920x1080 design
			// units. These rects must match the ones drawPhone draws.
			if(Input.GetMouseButtonDown(0))
			{
				if(setting==1)
				{
					// The knob row y scales by Screen.width/1920, the same as drawPhone draws the
					// knobs, so the hit area stays on the drawn knob.
					int flag=pengzhuang(new Rect(shibin,Screen.width/1920.0f*202,Screen.width/1920.0f*85,Screen.height/1080.0f*83),Input.mousePosition.x,Screen.height-Input.mousePosition.y);
					if(flag==1)
					{
						wbState=1;
						wbx=Input.mousePosition.x;   
					}
					flag=pengzhuang (new Rect(yinxiao,Screen.width/1920.0f*387,Screen.width/1920.0f*85,Screen.height/1080.0f*83),Input.mousePosition.x, Screen.height - Input.mousePosition.y);
					if(flag==1)
					{
						wbState=2;
						wbx=Input.mousePosition.x;   
					}
				}
				int flag1=pengzhuang(new Rect(Screen.width-Screen.width/1920.0f*124,laywz,Screen.width/1920.0f*110,Screen.height/1080.0f*52),Input.mousePosition.x,Screen.height-Input.mousePosition.y);
				if(flag1==1)
				{
					ltstate=1;
					ltp=Screen.height-Input.mousePosition.y;
				}
				flag1=pengzhuang(new Rect(laxwz,Screen.height/1080.0f*962,Screen.width/1920.0f*45,Screen.height/1080.0f*86),Input.mousePosition.x,Screen.height-Input.mousePosition.y);
				if(flag1==1)
				{
					ltstate=2;
					ltp=Input.mousePosition.x;
				}
				
			}
			if(Input.GetMouseButton(0))
			{
				if(wbState!=0)
				{
					if(wbState==1)
					{
						// The track runs 345..418 design units.
						shibin=shibin+Input.mousePosition.x-wbx;
						if(shibin>Screen.width/1920.0f * 418)
						{
							shibin=Screen.width/1920.0f * 418;
						}
						else if(shibin<Screen.width/1920.0f * 345)
						{
							shibin=Screen.width/1920.0f * 345;
						}
						wbx=Input.mousePosition.x;
					}
					if(wbState==2)
					{
						yinxiao=yinxiao+Input.mousePosition.x-wbx;
						
						if(yinxiao>Screen.width/1920.0f * 418)
						{
							yinxiao=Screen.width/1920.0f * 418;
						}
						else if(yinxiao<Screen.width/1920.0f * 345)
						{
							yinxiao=Screen.width/1920.0f * 345;
						}
						wbx=Input.mousePosition.x;
					}
				}
				if(ltstate!=0)
				{
					if(ltstate==1)
					{
						// Clamped to 602..900 design units on the height scale.
						laywz=laywz+ (Screen.height - Input.mousePosition.y ) - ltp;
						if(laywz>Screen.height/1080.0f*900)
						{
							laywz=Screen.height/1080.0f*900;
						}
						else if (laywz <Screen.height/1080.0f*602){
							laywz=Screen.height/1080.0f*602;
						}
						ltp= Screen.height - Input.mousePosition.y;
						// y 900 is scale 1 and y 602 is scale 4. At height 1080, y 751 gives
						// (149/298)*3+1 = 2.5.
						ControlGloble.gobScale= ((900-laywz/(Screen.height/1080.0f))/298f)*3 + 1;
					}
					else if(ltstate==2)
					{
						laxwz=laxwz+Input.mousePosition.x-ltp;
						if(laxwz>=Screen.width/1920.0f*1130)
						{
							laxwz=Screen.width/1920.0f*1130;
						}
						else if (laxwz <= Screen.width/1920.0f*747){
							laxwz=Screen.width/1920.0f*747;
						}
						ltp= Input.mousePosition.x;
						// x 1130 is 0 degrees and x 747 is 360. At width 1920, x 938.5 gives
						// (191.5/383)*360 = 180.
						ControlGloble.ModelAng=((Screen.width/1920.0f*1130- laxwz)/(Screen.width/1920.0f *383) )*360;
					}
				}
			}
			if(Input.GetMouseButtonUp(0))
			{
				if(wbState!=0)
				{
					if(wbState==1)
					{
						shibin=shibin+Input.mousePosition.x-wbx;
						// 381.5 is the midpoint of 345 and 418. Above it the knob snaps on (418,
						// shibao true); otherwise it snaps off (345).
						if(shibin>Screen.width/1920.0f*381.5f)
						{
							shibin=Screen.width/1920.0f * 418;
							shibao=true;
						}
						else  if(shibin<=Screen.width/1920.0f*381.5f)
						{
							shibin=Screen.width/1920.0f*345;
							shibao=false;
						}
					}
					if(wbState==2)
					{
						yinxiao=yinxiao+Input.mousePosition.x-wbx;
						if(yinxiao>Screen.width/1920.0f*381.5f)
						{
							yinxiao=Screen.width/1920.0f * 418;
						}
						else  if(yinxiao<=Screen.width/1920.0f*381.5f)
						{
							yinxiao=Screen.width/1920.0f*345;
						}
						// The right end selects soundEffectType 0; the <= test on the snapped 345
						// value selects 1.
						if(yinxiao==Screen.width/1920.0f * 418)
						{
							ControlGloble.soundEffectType=0;
						}
						if(yinxiao<=Screen.width/1920.0f*345)
						{
							ControlGloble.soundEffectType=1;
						}
					}
					wbState=0;
				}
				
				
				// Same tap handling as the pad branch, using the rects drawPhone draws for the
				// mute and language-visibility areas.
				int flag=pengzhuang(new Rect(Screen.width/1920.0f*75,Screen.height/1080.0f*830,Screen.width/1920.0f*111,Screen.height/1080.0f*184),Input.mousePosition.x,Screen.height-Input.mousePosition.y);
				if(flag==1)
				{
					fasheng=!fasheng;
					if(fasheng)
					{
						if(languagestate==1)
						{
							ControlGloble.soundType=1;
							ControlGloble.CwordsType=1;
						}
						if(languagestate==2)
						{
							ControlGloble.soundType=0;
							ControlGloble.CwordsType=0; 
						}
						
					}
					else
					{
						ControlGloble.soundType=2;
					}
				}
				flag=pengzhuang(new Rect(Screen.width/1920.0f*186,Screen.height/1080.0f*830,Screen.width/1920.0f*100,Screen.height/1080.0f*184),Input.mousePosition.x,Screen.height-Input.mousePosition.y);
				if(flag==1)
				{
					displaylan=!displaylan;
					if(displaylan)
					{
						fasheng=true;
						if(languagestate==1)
						{
							ControlGloble.soundType=1;
							ControlGloble.CwordsType=1;
						}
						else if(languagestate==2)
						{
							ControlGloble.soundType=0;	
							ControlGloble.CwordsType=0;
						}
					}
				}
				// The left language button at 289 switches 1→2 and the right one at 414 switches
				// 2→1; these are the rects drawPhone highlights.
				if(displaylan)
				{
					flag=pengzhuang(new Rect(Screen.width/1920.0f*289,Screen.height/1080.0f*850,Screen.width/1920.0f*136,Screen.height/1080.0f*137),Input.mousePosition.x,Screen.height-Input.mousePosition.y);
					if(flag==1 && languagestate==1)
					{
						languagestate=2;
						ControlGloble.soundType=0;
						ControlGloble.CwordsType=0;
						fasheng=true;
					}
					flag=pengzhuang(new Rect(Screen.width/1920.0f*414,Screen.height/1080.0f*850,Screen.width/1920.0f*136,Screen.height/1080.0f*137),Input.mousePosition.x,Screen.height-Input.mousePosition.y);
					if(flag==1 && languagestate==2)
					{
						languagestate=1;
						ControlGloble.soundType=1;
						ControlGloble.CwordsType=1;
						fasheng=true;
					}
				}
				// Last bar step and release of the grab, as in the pad branch.
				if(ltstate!=0)
				{
					if(ltstate==1)
					{
						laywz=laywz+ (Screen.height - Input.mousePosition.y ) - ltp;
						if(laywz>Screen.height/1080.0f*900)
						{
							laywz=Screen.height/1080.0f*900;
						}
						else if (laywz <Screen.height/1080.0f*602){
							laywz=Screen.height/1080.0f*602;
						}
						ltp= Screen.height - Input.mousePosition.y;
						ControlGloble.gobScale= ((900-laywz/(Screen.height/1080.0f))/298f)*3 + 1;		}
					else if(ltstate==2)
					{
						laxwz=laxwz+Input.mousePosition.x-ltp;
						if(laxwz>=Screen.width/1920.0f*1130)
						{
							laxwz=Screen.width/1920.0f*1130;
						}
						else if (laxwz <=Screen.width/1920.0f * 747){
							laxwz=Screen.width/1920.0f * 747;
						}
						ltp= Input.mousePosition.x;
						ControlGloble.ModelAng=((Screen.width/1920.0f*1130- laxwz)/(Screen.width/1920.0f *383) )*360;
					}
					ltstate=0;
				}
			}
		}
	}
	
	/// <summary>
	/// Runs the capture timers, then draws either the logo alone or the version label plus the
	/// layout chosen by drawState. Unity can call this several times per frame for different
	/// events, so each timed action clears its flag right after it runs and fires only once.
	/// </summary>
	void OnGUI () {
		if(yidongtupian)
		{
			// 3 seconds after GetCapture, pass persistentDataPath plus the file name to the
			// GetCurrentScreen method of the current Android activity. On other platforms the flag
			// simply clears.
			if(Time.time-yidongtime>=3)
			{
				
				yidongtupian=false;
				if(Application.platform==RuntimePlatform.Android){
					AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
					AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
					jo.Call("GetCurrentScreen", Application.persistentDataPath+"/"+imagename);  
				}
			}
		}
		
		
		// Timeline from the screenshot button: the capture runs after 2 s, the logo disappears and
		// the controls return after 4 s, and the Android call follows about 3 s after the capture.
		if(jieping)
		{
			if(Time.time-jiepingtime>2)
			{
				GetCapture();
				jieping=false;
			}
		}
		if(jiepingych)
		{
			GUI.DrawTexture(new Rect(Screen.width/1920.0f*1650,Screen.height/1080.0f*820,Screen.width/1920.0f*214, Screen.width/1920.0f*200),(Texture2D)Resources.Load("velvovioImages/Android/arlogo",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//arlogo
			
			if(Time.time-jiepingtime>4)
			{
				jiepingych=false;
			}
		}
		// Everything else is skipped while the logo is up, which keeps the controls out of the
		// captured image.
		if(!jiepingych)
		{
			// The version label starts further left for longer text. On a 2048-wide 4:3 screen, 6
			// characters × 85 = 510, so it starts at x 1538.
			GUI.Label(new Rect(Screen.width - scw/2048.0f*85* banbenhao.Length,Screen.height - sch/1536.0f*100,scw/2048.0f*50*50* banbenhao.Length,sch/1536.0f*370),banbenhao,myStyle2);//版本号
			
			if(drawState == 1)
			{
				drawIosIpad();
			}
			else if(drawState == 0)
			{
				drawPhone ();
			}
		}
	}
	/// <summary>
	/// Draws the phone layout. It shows the intro image until that is closed, then either the main
	/// overlay or the seven help pages. The main overlay has the settings panel, side buttons, and,
	/// when ControlGloble.IsFound, captions plus the scale and rotation bars. The GUI.Button calls
	/// here also change state, so clicks handled in this pass take effect in the same GUI event.
	/// </summary>
	private void drawPhone()//手机及安卓的UI界面
	{
		if(!helppagebool)
		{
			// Settings panel. Knob positions come from Update, and the track textures are reloaded
			// after drawing, so the next pass shows green once a knob is past the 381.5 midpoint,
			// even mid-drag.
			if(setting==1)//视频和音效
			{
				GUI.DrawTexture(settingbackRect,(Texture2D)Resources.Load("velvovioImages/Android/SettingBack1",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//背景墙
				// When iphon4 is set, each row is drawn 5 design units lower.
				if(!iphon4)
				{
					GUI.DrawTexture(new Rect(Screen.width/1920.0f*352.5f,Screen.width/1920.0f*208.6f,Screen.width/1920.0f*140,Screen.width/1920.0f*70),
					                shipinTwoColorTexture ,ScaleMode.StretchToFill,true,10);//视频/音效
					
					GUI.DrawTexture(new Rect(Screen.width/1920.0f*352.5f,Screen.width/1920.0f*392.8f,Screen.width/1920.0f*140,Screen.width/1920.0f*70),
					                yinxiaoTwoColorTexture ,ScaleMode.StretchToFill,true,10);//视频/音效
					
					GUI.DrawTexture(new Rect(shibin,Screen.width/1920.0f*202,Screen.width/1920.0f*85,Screen.width/1920.0f*85),
					                whiteBtn ,ScaleMode.StretchToFill,true,10);//白button
					
					GUI.DrawTexture(new Rect(yinxiao,Screen.width/1920.0f*387,Screen.width/1920.0f*85,Screen.width/1920.0f*85),
					                whiteBtn ,ScaleMode.StretchToFill,true,10);//白button
				}
				else
				{
					GUI.DrawTexture(new Rect(Screen.width/1920.0f*352.5f,Screen.width/1920.0f*213.6f,Screen.width/1920.0f*140,Screen.width/1920.0f*70),
					                shipinTwoColorTexture,ScaleMode.StretchToFill,true,10);//视频/音效
					
					GUI.DrawTexture(new Rect(Screen.width/1920.0f*352.5f,Screen.width/1920.0f*397.8f,Screen.width/1920.0f*140,Screen.width/1920.0f*70),
					                yinxiaoTwoColorTexture,ScaleMode.StretchToFill,true,10);//视频/音效
					
					GUI.DrawTexture(new Rect(shibin,Screen.width/1920.0f*207,Screen.width/1920.0f*85,Screen.width/1920.0f*85),
					                whiteBtn,ScaleMode.StretchToFill,true,10);//白button
					
					GUI.DrawTexture(new Rect(yinxiao,Screen.width/1920.0f*392,Screen.width/1920.0f*85,Screen.width/1920.0f*85),
					                whiteBtn,ScaleMode.StretchToFill,true,10);//白button
				}
				if(shibin>Screen.width/1920.0f*381.5f)
				{
					shipinTwoColorTexture=(Texture2D)Resources.Load(wenjianjia+"GreenBack",typeof(Texture2D));
				}
				else
				{
					shipinTwoColorTexture=(Texture2D)Resources.Load(wenjianjia+"WhiteBack",typeof(Texture2D));
				}
				if(yinxiao>Screen.width/1920.0f*381.5f)
				{
					yinxiaoTwoColorTexture=(Texture2D)Resources.Load(wenjianjia+"GreenBack",typeof(Texture2D));
				}
				else
				{
					yinxiaoTwoColorTexture=(Texture2D)Resources.Load(wenjianjia+"WhiteBack",typeof(Texture2D));
				}
			}
			
			// Everything in this block is hidden while help is open.
			if(setting!=2)
			{
				// Toggles the settings panel and swaps the button image between its D and U
				// variants from wenjianjia.
				if(GUI.Button(setbtnRect,setBtn,GUIStyle.none))//设置按钮及里面选项
				{
					if(setting!=1)
					{
						setting=1;
						setBtn=(Texture2D)Resources.Load(wenjianjia+"SettingBtnD",typeof(Texture2D));
					}
					else if(setting==1)
					{
						setting=0;
						setBtn=(Texture2D)Resources.Load(wenjianjia+"SettingBtnU",typeof(Texture2D));
					}
				}
				// Starts the capture sequence that OnGUI times from jiepingtime.
				if (GUI.Button(shotBtnRect,(Texture2D)Resources.Load("velvovioImages/Android/ShotScreen",typeof(Texture2D)),GUIStyle.none))//截屏按钮
				{
					jieping=true;
					jiepingtime=Time.time;
					jiepingych=true;
				}
				// Opens help and clears helptx.
				if(GUI.Button(helpbtnRect,(Texture2D)Resources.Load("velvovioImages/Android/helpBtn",typeof(Texture2D)),GUIStyle.none))//帮助
				{
					helptx=false;
					if(setting!=2)
					{
						setting=2;
					}
				}
				// Caption button: flips displayfont between 1 and 2 and swaps its image. Captions
				// are drawn only in mode 1.
				if(displayfont==1)/*脱离模式，注释*/
				{
					if(GUI.Button(new Rect(Screen.width/1920.0f*36,Screen.height/1080.0f*580,Screen.width/1920.0f*169,Screen.height/1080.0f*236),
					              displayfont2D,GUIStyle.none))
					{
						displayfont=2;
						displayfont2D=(Texture2D)Resources.Load("velvovioImages/Android/dcxsBtnU",typeof(Texture2D));
					}
				}
				else if (displayfont==2)
				{
					if(GUI.Button(new Rect(Screen.width/1920.0f*36,Screen.height/1080.0f*580,Screen.width/1920.0f*169,Screen.height/1080.0f*236),
					              displayfont2D,GUIStyle.none))
					{
						displayfont=1;
						displayfont2D=(Texture2D)Resources.Load("velvovioImages/Android/dcxsBtn",typeof(Texture2D));
					}
				}
				// The highlight marks the current language: languagestate 1 lights the right
				// button (414), 2 lights the left one (289). These are the same rects Update
				// tests.
				if(displaylan)//语言
				{
					GUI.DrawTexture(new Rect(Screen.width/1920.0f*230,Screen.height/1080.0f*850,Screen.width/1920.0f*320,Screen.height/1080.0f*145),(Texture2D)Resources.Load("velvovioImages/Android/zyback",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//选中背景
					if(languagestate==1)
					{
						GUI.DrawTexture(new Rect(Screen.width/1920.0f*414,Screen.height/1080.0f*850,Screen.width/1920.0f*136,Screen.height/1080.0f*137),(Texture2D)Resources.Load("velvovioImages/Android/yxz",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//已选中
					}
					if(languagestate==2)
					{
						GUI.DrawTexture(new Rect(Screen.width/1920.0f*289,Screen.height/1080.0f*850,Screen.width/1920.0f*136,Screen.height/1080.0f*137),(Texture2D)Resources.Load("velvovioImages/Android/zxz",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//已选中
					}
				}
				GUI.DrawTexture(new Rect(Screen.width/1920.0f*40,Screen.height/1080.0f*850,Screen.width/1920.0f*253,Screen.height/1080.0f*204),(Texture2D)Resources.Load("velvovioImages/Android/dcfyBtn",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//多彩方案
				
				if(!fasheng)
				{
					GUI.DrawTexture(new Rect(Screen.width/1920.0f*75,Screen.height/1080.0f*830,Screen.width/1920.0f*111,Screen.height/1080.0f*184),
					                (Texture2D)Resources.Load("velvovioImages/Android/redclose",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//关闭声音
				}
				// Without a tracked target, only the frame is drawn; with one, captions and the
				// two bars appear.
				if(!ControlGloble.IsFound)
				{
					
					GUI.DrawTexture(kuangRect,(Texture2D)Resources.Load("velvovioImages/kuang",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//框
				}
				else if(ControlGloble.IsFound)
				{
					helptx =false;
					if(displayfont==1)//开启注释
					{
						string t=ControlGloble.Cwords;
						// Per-character width used to centre short captions: 115 design units for
						// CwordsType 0, 60 for 1, and 26 for any other value.
						float tt =scw /2048.0f*26;
						float tw=scw /2048.0f*26;
						if(ControlGloble.CwordsType ==0)
						{
							tt =scw /2048.0f*115;
						}
						else if (ControlGloble.CwordsType ==1)
						{
							tt =scw /2048.0f*60;
						}
						// Short captions get the small background and are centred in the 4:3 box.
						// Longer ones get the wide background and 45 or 90 unscaled pixels per
						// character: over 12 characters for type 1, 6 or more for type 0. Example:
						// at 1920x1080, scw is 1440; a 10-character type-1 caption is 10*42.19 =
						// 421.9 wide, at x = 240 + (1440-421.9)/2 ≈ 749.
						if(t.Length>0)
						{
							
							if (ControlGloble.CwordsType ==1)
							{
								if(t.Length<=12)
								{
									GUI.DrawTexture(new Rect(Screen.width/1920.0f*742,Screen.height/1536.0f*1265,Screen.width/1920.0f*435,scw/2048.0f*100),(Texture2D)Resources.Load("velvovioImages/zmd",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//注解背景
									GUI.Label(new Rect((Screen.width-scw)/2F+((scw -tt*t.Length)/2),Screen.height/1536.0f*1250,tt*t.Length,sch/1536.0f*73),t,myStyle);//注解
								}
								else if(t.Length>12)
								{
									GUI.DrawTexture(new Rect(Screen.width/1920.0f*205,Screen.height/1536.0f*1065,Screen.width/1920.0f*1535,scw/2048.0f*100),(Texture2D)Resources.Load("velvovioImages/zmd",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//注解背景
									GUI.Label(new Rect((Screen.width-scw)/2F+((scw -scw/2048.0f*45*t.Length)/2),Screen.height/1536.0f*1050,45*t.Length,sch/1536.0f*73),t,myStyle);//注解
								}
							}
							else if(ControlGloble.CwordsType ==0)
							{
								if(t.Length <6)
								{
									GUI.DrawTexture(new Rect(Screen.width/1920.0f*742,Screen.height/1536.0f*1265,Screen.width/1920.0f*435,scw/2048.0f*100),(Texture2D)Resources.Load("velvovioImages/zmd",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//注解背景
									GUI.Label(new Rect((Screen.width-scw)/2F+((scw -tt*t.Length)/2),Screen.height/1536.0f*1250,tt*t.Length,sch/1536.0f*73),t,myStyle);//注解
								}
								else 
								{
									GUI.DrawTexture(new Rect(Screen.width/1920.0f*205,Screen.height/1536.0f*1065,Screen.width/1920.0f*1535,scw/2048.0f*100),(Texture2D)Resources.Load("velvovioImages/zmd",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//注解背景
									GUI.Label(new Rect((Screen.width-scw)/2F+((scw -scw/2048.0f*90*t.Length)/2),Screen.height/1536.0f*1050,90*t.Length,sch/1536.0f*73),t,myStyle);//注解
								}
							}
						}
					}
					
					// Knobs follow ControlGloble unless that very bar is being dragged. A value
					// changed elsewhere moves the knob, while a drag in progress is left alone.
					// The formulas are the inverses of the ones in Update.
					if(ltstate!=1)
					{
						
						//计算laywz
						laywz =Screen.height/1080.0f*( 900 - ((ControlGloble.gobScale - 1)/3.0f)*298);
					}
					if(ltstate!=2)
					{
						
						
						//计算laxwz
						laxwz =Screen.width/1920.0f* 1130 - (ControlGloble.ModelAng/360.0f )*(Screen.width/1920.0f *383);
					}
					
					// The knob rect here matches the one Update tests for the scale bar, so the
					// drawn knob and its hit area move together.
					GUI.DrawTexture(new Rect(Screen.width-Screen.width/1920.0f*130,Screen.height/1080.0f*496,Screen.width/1920.0f*123,Screen.height/1080.0f*561),
					                (Texture2D)Resources.Load("velvovioImages/Android/txdxt",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);
					
					GUI.DrawTexture(new Rect(Screen.width-Screen.width/1920.0f*124,laywz,Screen.width/1920.0f*110,Screen.height/1080.0f*52),
					                (Texture2D)Resources.Load("velvovioImages/Android/dxbtn",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//放大缩小拉条
					
					GUI.DrawTexture(new Rect(Screen.width/1920.0f*634,Screen.height/1080.0f*950,Screen.width/1920.0f*652,Screen.height/1080.0f*112),
					                (Texture2D)Resources.Load("velvovioImages/Android/xzlt",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//旋转拉条
					
					GUI.DrawTexture(new Rect(laxwz,Screen.height/1080.0f*962,Screen.width/1920.0f*45,Screen.height/1080.0f*86),
					                (Texture2D)Resources.Load("velvovioImages/Android/xzBtn",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//拉条按钮
				}
				
			}
			else if(setting==2)
			{
				// Help view: a full-screen background and the page image for helppage. Pages 3 to
				// 7 add a scrolling text label. Then come the page arrows, the seven page markers
				// and a close button.
				GUI.DrawTexture(new Rect (0, 0, Screen.width, Screen.height),(Texture2D)Resources.Load("velvovioImages/"+helpbackfile,typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//帮助背景
				if(helppage==1)//帮助整体页面
				{
					GUI.DrawTexture(
						new Rect(Screen.width/1920.0f*12,(Screen.height-sch)/2F+sch/1536.0f*220,Screen.width/1920.0f*1895,
					         Screen.height/1080.0f*805),
						(Texture2D)Resources.Load(wenjianjia+"p1",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//帮助背景
				}
				else if (helppage==2)
				{
					GUI.DrawTexture(new Rect(Screen.width/1920.0f*12,(Screen.height-sch)/2F+sch/1536.0f*220,Screen.width/1920.0f*1895,
					                     Screen.height/1080.0f*805),
					                (Texture2D)Resources.Load(wenjianjia+"p2",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//帮助背景
				}
				else if (helppage==3)
				{
					GUI.DrawTexture(new Rect(Screen.width/1920.0f*12,(Screen.height-sch)/2F+sch/1536.0f*220,Screen.width/1920.0f*1895,
					                     Screen.height/1080.0f*805),
					                (Texture2D)Resources.Load(wenjianjia+"p3",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//帮助背景	
					// The scroll offset for this page is read and written back on each pass, which
					// keeps the position between frames.
					scrollPosition3=GUI.BeginScrollView(new Rect(Screen.width/1920.0f*12,(Screen.height-sch)/2F+sch/1536.0f*390,Screen.width/1920.0f*1895,sch/1536.0f*964),
					                                    scrollPosition3,new Rect(0,0,Screen.width/1920.0f*1895,sch/1536.0f*964),true,true);
					GUI.Label (new Rect(20,0,scw/2048.0f*1878,sch/1536.0f*1854),jieshao,myStyle1);	
					GUI.EndScrollView();
				}
				else if(helppage==4)
				{
					GUI.DrawTexture(new Rect(Screen.width/1920.0f*12,(Screen.height-sch)/2F+sch/1536.0f*220,Screen.width/1920.0f*1895,
					                     Screen.height/1080.0f*805),
					                (Texture2D)Resources.Load(wenjianjia+"p4",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//帮助背景
					scrollPosition4=GUI.BeginScrollView(new Rect(Screen.width/1920.0f*12,(Screen.height-sch)/2F+sch/1536.0f*390,Screen.width/1920.0f*1895,sch/1536.0f*964),
					                                    scrollPosition4,new Rect(0,0,Screen.width/1920.0f*1895,sch/1536.0f*964),true,true);
					GUI.Label (new Rect(20,0,scw/2048.0f*1878,sch/1536.0f*1854),jieshao,myStyle1);	
					GUI.EndScrollView();
				}
				else if(helppage==5)
				{
					GUI.DrawTexture(new Rect(Screen.width/1920.0f*12,(Screen.height-sch)/2F+sch/1536.0f*220,Screen.width/1920.0f*1895,
					                     Screen.height/1080.0f*805),
					                (Texture2D)Resources.Load(wenjianjia+"p5",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//帮助背景
					scrollPosition5=GUI.BeginScrollView(new Rect(Screen.width/1920.0f*12,(Screen.height-sch)/2F+sch/1536.0f*390,Screen.width/1920.0f*1895,sch/1536.0f*964),
					                                    scrollPosition5,new Rect(0,0,Screen.width/1920.0f*1895,sch/1536.0f*964),true,true);
					GUI.Label (new Rect(20,0,scw/2048.0f*1878,sch/1536.0f*1854),jieshao,myStyle1);	
					GUI.EndScrollView();	
				}
				else if(helppage==6)
				{
					GUI.DrawTexture(new Rect(Screen.width/1920.0f*12,(Screen.height-sch)/2F+sch/1536.0f*220,Screen.width/1920.0f*1895,
					                     Screen.height/1080.0f*805),
					                (Texture2D)Resources.Load(wenjianjia+"p6",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);
					scrollPosition6=GUI.BeginScrollView(new Rect(Screen.width/1920.0f*12,(Screen.height-sch)/2F+sch/1536.0f*390,Screen.width/1920.0f*1895,sch/1536.0f*964),
					                                    scrollPosition6,new Rect(0,0,Screen.width/1920.0f*1895,sch/1536.0f*964),true,true);
					GUI.Label (new Rect(20,0,scw/2048.0f*1878,sch/1536.0f*1854),jieshao,myStyle1);	
					GUI.EndScrollView();	
				}
				else if(helppage==7)
				{
					GUI.DrawTexture(new Rect (0, 0, Screen.width, Screen.height),(Texture2D)Resources.Load("velvovioImages/"+helpbackfile,typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//帮助背景
					GUI.DrawTexture(new Rect(Screen.width/1920.0f*12,(Screen.height-sch)/2F+sch/1536.0f*220,Screen.width/1920.0f*1895,
					                     Screen.height/1080.0f*805),
					                (Texture2D)Resources.Load(wenjianjia+"p7",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);
					scrollPosition7=GUI.BeginScrollView(new Rect(Screen.width/1920.0f*12,(Screen.height-sch)/2F+sch/1536.0f*390,Screen.width/1920.0f*1895,sch/1536.0f*964),
					                                    scrollPosition7,new Rect(0,0,Screen.width/1920.0f*1895,sch/1536.0f*2554),true,true);
					GUI.Label (new Rect(20,0,scw/2048.0f*1878,sch/1536.0f*1854),jieshao,myStyle1);	
					GUI.EndScrollView();	
				}
				// The page arrows step helppage by one and stop at 1 and 7.
				if(GUI.Button(new Rect((Screen.width-scw)/2F+scw/2048.0f*14,bilih+sch/1536.0f*1362,scw/2048.0f*168,sch/1536.0f*180),
				              (Texture2D)Resources.Load("velvovioImages/pPageBtn",typeof(Texture2D)),GUIStyle.none))//帮助页面上翻页
				{
					if(helppage>1)
					{
						helppage=helppage-1;
					}
				}
				if(GUI.Button(new Rect((Screen.width-scw)/2F+scw/2048.0f*1860,bilih+sch/1536.0f*1362,scw/2048.0f*168,sch/1536.0f*180),
				              (Texture2D)Resources.Load("velvovioImages/nPageBtn",typeof(Texture2D)),GUIStyle.none))//帮助页面下翻页
				{
					if(helppage<7)
					{
						helppage=helppage+1;
					}
				}
				// Page text is chosen after the scroll views above, so the label picks it up on
				// the next GUI event.
				if(helppage==3)
				{
					jieshao="注册之后可单机使用，无需处于网络环境中，无需登录。"+
						"\n" +"确认手机或平板电脑的扬声器 已经打开。"+
							"\n" +"为了取得最好的效果，请务必在光照度适中并稳定的环境下使用。"+
								"\n" +"请将卡片图案对准程序界面中的识别框，以利于快速生成图像，识别的最佳距离为15-20CM。"+
									"\n" +"你可以调节设备与卡片的距离，亦可转动设备或卡片的角度，从不同角度观看。"+
										"\n" +"你还可以点击屏幕上的形象，看看会发生什么。"+
											"\n" +"摄像头与卡片的适宜距离范围为 5-40CM，太远或太近都将失去跟踪数据，需要重新对准卡片生成图像。"+
												"\n" +"试试用手或者其他物品遮挡部分图案，你会惊喜的发现三维形象依旧不会消失。"+
													"\n" +"为了保证更多的移动设备流畅运行，一次只能识别一张卡片，别让你的设备太累哦！"+
														"\n" +"如果您使用的是Android设备，进入程序后摄像头不能自动对焦或视频画面模糊，请退出程序，进入设备的“相机”选项，找到“对焦模式设置”，选择“连续对焦模式”，然后再次进入程序即可。"+
															"\n" +"注意： 以下情况均会造成图像不能被识别：  " +
																" 强烈的阳光或灯光直射造成卡片反光；" +
																	"\n" +"昏暗的环境；" +
																		"\n" +"光线亮度不停变换的环境；" +
																			"\n" +"卡片图案有大面积破损、折断、污染、变形等。";
				}
				else if(helppage==4)
				{
					jieshao="为了保证流畅的使用体验，请在使用“AR Magic Cards”时，关闭设备中其他正在运"+
						"\n" +"行的后台程序。   关闭方法："+
							"\n" +"IOS系统：双击HOME键，将需要关闭的程序向上滑动，拖出界面即可。"+
								"\n" +"Android系统：长按HOME键，将需要关闭的程序向右滑动，拖出界面即可。";
				}
				else if(helppage==5)
				{
					jieshao=" 1、\t找出标有“游戏卡”的卡片。"+
						"\n" +
							"2、\t将设备摄像头对准卡片正面的图案，即出现游戏的界面。"+
								"\n" +
									"3、\t根据游戏的语音及画面提示进行操作即可。"+
										"\n" +
											"4、\t游戏卡一经识别，无需对准卡片仍可继续操作。";
				}
				else if(helppage==6)
				{
					jieshao="更多帮助视频，更多产品信息，请点击“星光课堂”官方网站：www.demo-site.example"+
						"\n" +"您也可以直接拨打电话：400-000-0000，我们的客服人员会耐心地解答您的疑问。"+
							"\n" +"欢迎加入新浪官方微博http://weibo.com/demoaccount 、官方微信平台（订阅号：星光助手），"+
								"\n" +"和我们一起聊聊星光课堂里的那些事儿!";
				}
				else if(helppage==7)
				{
					jieshao="特别鸣谢国家科技部、大连高新园区动漫游产业管理办公室对本产品的研发给予的大力支持！"+
						"\n" +"特别感谢点名时间、追梦网在本产品的宣传推广中给予的大力支持！"+
							"\n" +"特别感谢吴甲先生，谢谢您在点名时间上给予的最高支持，给我们极大鼓舞！"+
								"\n" +
									"\n" +"感谢以下人员的辛勤工作：" +
										"\n" +
											"\n" +"总策划：周甲" +
												"\n" +
													"\n" +"产品经理：冯甲" +
														"\n" +
															"\n" +"策划&文案：何甲、吕甲" +
																"\n" +"程序设计：施甲、沈甲、韩甲、秦甲" +
																	"\n" +"技术支持：许甲、尤甲" +
																		"\n" +
																			"\n" +"2D设计" +
																				"\n" +
																					"\n" +"项目管理：蒋甲、魏甲" +
																						"\n" +"插图绘制：魏甲、陶甲、姜甲、谢甲、邹甲、柏甲、窦甲、章甲、云甲、苏甲、" +
																							"\n" +"潘甲、葛甲、奚甲、范甲、彭甲" +
																								"\n" +"界面设计：邹甲" +
																									"\n" +"包装设计：鲁甲、韦甲" +
																										"\n" +
																											"\n" +"3D动画" +
																												"\n" +
																													"\n" +"项目管理：苗甲、方甲" +
																														"\n" +"动画制作：俞甲、任甲、袁甲、柳甲" +
																															"\n" +"模型制作：鲍甲、史甲、唐甲、费甲、岑甲、倪甲、汤甲" +
																																"\n" +"游戏设计：滕甲" +
																																	"\n" +
																																		"\n" +"英文配音：Alice（美国）Bruce（美国）Chris（美国）" +
																																			"\n" +"中文配音：罗甲  毕甲  安甲" +
																																				"\n" +"音效：常甲（示例音乐机构）" +
																																					"\n" +
																																						"\n" +
																																							"\n" +"宣传推广：乐甲、何甲、傅甲" +
																																								"\n" +"宣传片&照片拍摄制作：皮甲、卞甲、齐甲、伍甲、余甲" +
																																									"\n" +
																																										"\n" +"网站制作：元甲、乐甲、何甲、韦甲" +
																																											"\n" +
																																												"\n" +"市场运营：卜甲、孟甲、平甲、和甲、萧甲、尹甲、戴甲、宋甲";
				}
				
				// Seven markers, one per page. The current page uses the plain image name and the
				// others use the -1 variant.
				if(helppage==1)//第一个帮助按钮
				{
					GUI.DrawTexture(new Rect((Screen.width-scw)/2F+scw/2048.0f*486,(Screen.height-sch)/2F+sch/1536.0f*1392,scw/2048.0f*116,sch/1536.0f*100),
					                (Texture2D)Resources.Load("velvovioImages/1",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);
				}
				else
				{
					GUI.DrawTexture(new Rect((Screen.width-scw)/2F+scw/2048.0f*486,(Screen.height-sch)/2F+sch/1536.0f*1392,scw/2048.0f*116,sch/1536.0f*100),
					                (Texture2D)Resources.Load("velvovioImages/1-1",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);
				}
				if(helppage==2)
				{
					GUI.DrawTexture(new Rect((Screen.width-scw)/2F+scw/2048.0f*646,(Screen.height-sch)/2F+sch/1536.0f*1392,scw/2048.0f*116,sch/1536.0f*100),
					                (Texture2D)Resources.Load("velvovioImages/2",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);
				}
				else
				{
					GUI.DrawTexture(new Rect((Screen.width-scw)/2F+scw/2048.0f*646,(Screen.height-sch)/2F+sch/1536.0f*1392,scw/2048.0f*116,sch/1536.0f*100),
					                (Texture2D)Resources.Load("velvovioImages/2-1",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);
				}
				if(helppage==3)//一共是7个帮助按钮
				{
					GUI.DrawTexture(new Rect((Screen.width-scw)/2F+scw/2048.0f*806,(Screen.height-sch)/2F+sch/1536.0f*1392,scw/2048.0f*116,sch/1536.0f*100),
					                (Texture2D)Resources.Load("velvovioImages/3",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);
				}
				else
				{
					GUI.DrawTexture(new Rect((Screen.width-scw)/2F+scw/2048.0f*806,(Screen.height-sch)/2F+sch/1536.0f*1392,scw/2048.0f*116,sch/1536.0f*100),
					                (Texture2D)Resources.Load("velvovioImages/3-1",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);
				}
				if(helppage==4)
				{
					GUI.DrawTexture(new Rect((Screen.width-scw)/2F+scw/2048.0f*966,(Screen.height-sch)/2F+sch/1536.0f*1392,scw/2048.0f*116,sch/1536.0f*100),
					                (Texture2D)Resources.Load("velvovioImages/4",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);
				}
				else
				{
					GUI.DrawTexture(new Rect((Screen.width-scw)/2F+scw/2048.0f*966,(Screen.height-sch)/2F+sch/1536.0f*1392,scw/2048.0f*116,sch/1536.0f*100),
					                (Texture2D)Resources.Load("velvovioImages/4-1",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);
				}
				if(helppage==5)
				{
					GUI.DrawTexture(new Rect((Screen.width-scw)/2F+scw/2048.0f*1126,(Screen.height-sch)/2F+sch/1536.0f*1392,scw/2048.0f*116,sch/1536.0f*100),
					                (Texture2D)Resources.Load("velvovioImages/5",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);
				}
				else
				{
					GUI.DrawTexture(new Rect((Screen.width-scw)/2F+scw/2048.0f*1126,(Screen.height-sch)/2F+sch/1536.0f*1392,scw/2048.0f*116,sch/1536.0f*100),
					                (Texture2D)Resources.Load("velvovioImages/5-1",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);
				}
				if(helppage==6)
				{
					GUI.DrawTexture(new Rect((Screen.width-scw)/2F+scw/2048.0f*1286,(Screen.height-sch)/2F+sch/1536.0f*1392,scw/2048.0f*116,sch/1536.0f*100),
					                (Texture2D)Resources.Load("velvovioImages/6",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);
				}
				else
				{
					GUI.DrawTexture(new Rect((Screen.width-scw)/2F+scw/2048.0f*1286,(Screen.height-sch)/2F+sch/1536.0f*1392,scw/2048.0f*116,sch/1536.0f*100),
					                (Texture2D)Resources.Load("velvovioImages/6-1",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);
				}
				if(helppage==7)
				{
					GUI.DrawTexture(new Rect((Screen.width-scw)/2F+scw/2048.0f*1446,(Screen.height-sch)/2F+sch/1536.0f*1392,scw/2048.0f*116,sch/1536.0f*100),
					                (Texture2D)Resources.Load("velvovioImages/7",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);
				}
				else
				{
					GUI.DrawTexture(new Rect((Screen.width-scw)/2F+scw/2048.0f*1446,(Screen.height-sch)/2F+sch/1536.0f*1392,scw/2048.0f*116,sch/1536.0f*100),
					                (Texture2D)Resources.Load("velvovioImages/7-1",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);
				}
				// Closing help returns to the main overlay and asks Unity to free assets that are
				// no longer referenced, such as the page images loaded here.
				if (GUI.Button(new Rect(Screen.width-Screen.width/1920.0f*174,Screen.height/1080.0f*40,Screen.width/1920.0f*149,Screen.height/1080.0f*150),
				               (Texture2D)Resources.Load("velvovioImages/hcloBtn",typeof(Texture2D)),GUIStyle.none))
				{
					setting=0;
					helpjs=Time.time;
					Resources.UnloadUnusedAssets();
				}
			}
		}
		else
		{
			// Intro image, shown until its close button is pressed once.
			GUI.DrawTexture(new Rect (0, 0, Screen.width, Screen.height),(Texture2D)Resources.Load("velvovioImages/Android/helppage",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//帮助背景
			
			if (GUI.Button(new Rect(Screen.width-Screen.width/1920.0f*174,Screen.height/1080.0f*40,Screen.width/1920.0f*149,Screen.height/1080.0f*150),
			               (Texture2D)Resources.Load("velvovioImages/hcloBtn",typeof(Texture2D)),GUIStyle.none))
			{
				helpjs=Time.time;
				helppagebool=false;
			}
		}
	}
	/// <summary>
	/// Pad version of drawPhone with the same state flow. Rects scale from the 2048x1536 design,
	/// and textures load from velvovioImages directly, except the help background and page images,
	/// which use wenjianjia.
	/// </summary>
	private void drawIosIpad()//pad的UI界面
	{
		if(!helppagebool)
		{
			// Track textures are drawn before the panel background and the knobs after it, so the
			// knobs stay on top.
			if(setting==1)//视频和音效
			{
				GUI.DrawTexture(new Rect(Screen.width/1920.0f*421,bilih+sch/1536.0f*278,scw/2048.0f*203,sch/1536.0f*102),
				                shipinTwoColorTexture ,ScaleMode.StretchToFill,true,10);//视频/音效
				
				GUI.DrawTexture(new Rect(Screen.width/1920.0f*421,bilih+sch/1536.0f*547,scw/2048.0f*203,sch/1536.0f*102),
				                yinxiaoTwoColorTexture ,ScaleMode.StretchToFill,true,10);//视频/音效
				
				
				
				GUI.DrawTexture(settingbackRect,(Texture2D)Resources.Load("velvovioImages/SettingBack1",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//背景墙
				
				
				
				
				GUI.DrawTexture(new Rect(shibin,bilih+sch/1536.0f*273,scw/2048.0f*116,sch/1536.0f*116),
				                whiteBtn ,ScaleMode.StretchToFill,true,10);//白button
				GUI.DrawTexture(new Rect(yinxiao,bilih+sch/1536.0f*541,scw/2048.0f*116,sch/1536.0f*116),
				                whiteBtn ,ScaleMode.StretchToFill,true,10);//白button
				// The small close button on the panel sets setting back to 0.
				if(GUI.Button(new Rect(biliw+scw/2048.0f*740,bilih+sch/1536.0f*105,scw/2048.0f*43,sch/1536.0f*43),(Texture2D)Resources.Load("velvovioImages/closeBtnU",typeof(Texture2D)),GUIStyle.none))
				{
					if(setting==1)
					{
						setting=0;
					}
				}
				// Chooses each track colour for the next pass from the knob position, with 495
				// design units on the Screen.width scale as the cut-off.
				if(shibin>Screen.width/2048.0f*495)
				{
					shipinTwoColorTexture=(Texture2D)Resources.Load("velvovioImages/GreenBack",typeof(Texture2D));
				}
				else
				{
					shipinTwoColorTexture=(Texture2D)Resources.Load("velvovioImages/WhiteBack",typeof(Texture2D));
				}
				if(yinxiao>Screen.width/2048.0f*495)
				{
					yinxiaoTwoColorTexture=(Texture2D)Resources.Load("velvovioImages/GreenBack",typeof(Texture2D));
				}
				else
				{
					yinxiaoTwoColorTexture=(Texture2D)Resources.Load("velvovioImages/WhiteBack",typeof(Texture2D));
				}
			}
			
			if(setting!=2)
			{
				if(GUI.Button(setbtnRect,setBtn,GUIStyle.none))//设置按钮及里面选项
				{
					if(setting!=1)
					{
						setting=1;
						setBtn=(Texture2D)Resources.Load("velvovioImages/SettingBtnD",typeof(Texture2D));
					}
					else if(setting==1)
					{
						setting=0;
						setBtn=(Texture2D)Resources.Load("velvovioImages/SettingBtnU",typeof(Texture2D));
					}
				}
				if (GUI.Button(shotBtnRect,(Texture2D)Resources.Load("velvovioImages/ShotScreen",typeof(Texture2D)),GUIStyle.none))//截屏按钮
				{
				}
				// Opens help by setting setting to 2; unlike drawPhone, helptx is left as it was.
				if(GUI.Button(helpbtnRect,(Texture2D)Resources.Load("velvovioImages/helpBtn",typeof(Texture2D)),GUIStyle.none))//帮助
				{
					setting=2;
				}
				if(displayfont==1)/*脱离模式，注释*/
				{
					if(GUI.Button(new Rect(biliw+scw/2048.0f*36,bilih+sch/1536.0f*1080,scw/2048.0f*167,sch/1536.0f*187),
					              displayfont2D,GUIStyle.none))
					{
						displayfont=2;
						displayfont2D=(Texture2D)Resources.Load("velvovioImages/dcxsBtnU",typeof(Texture2D));
					}
				}
				else if (displayfont==2)
				{
					if(GUI.Button(new Rect(biliw+scw/2048.0f*36,bilih+sch/1536.0f*1080,scw/2048.0f*167,sch/1536.0f*187),
					              displayfont2D,GUIStyle.none))
					{
						displayfont=1;
						displayfont2D=(Texture2D)Resources.Load("velvovioImages/dcxsBtn",typeof(Texture2D));
					}
				}
				// Highlight positions 382 and 267 match the language rects Update tests for the
				// pad: languagestate 1 lights the right button, 2 the left one.
				if(displaylan)//语言
				{
					GUI.DrawTexture(new Rect(biliw+scw/2048.0f*160,bilih+sch/1536.0f*1308,scw/2048.0f*359,sch/1536.0f*146),
					                (Texture2D)Resources.Load("velvovioImages/zyback",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//选中背景
					if(languagestate==1)
					{
						GUI.DrawTexture(new Rect(biliw+scw/2048.0f*382,bilih+sch/1536.0f*1318,scw/2048.0f*134,sch/1536.0f*123),
						                (Texture2D)Resources.Load("velvovioImages/yxz",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//已选中
					}
					if(languagestate==2)
					{
						GUI.DrawTexture(new Rect(biliw+scw/2048.0f*267,bilih+sch/1536.0f*1318,scw/2048.0f*134,sch/1536.0f*123),
						                (Texture2D)Resources.Load("velvovioImages/zxz",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//已选中
					}
				}
				GUI.DrawTexture(new Rect(biliw+scw/2048.0f*40,bilih+sch/1536.0f*1315,scw/2048.0f*235,sch/1536.0f*208),
				                (Texture2D)Resources.Load("velvovioImages/dcfyBtn",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//多彩方案
				
				if(!fasheng)
				{
					
					GUI.DrawTexture(new Rect(biliw+scw/2048.0f*75,bilih+sch/1536.0f*1310,scw/2048.0f*82,sch/1536.0f*139),
					                (Texture2D)Resources.Load("velvovioImages/redclose",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//关闭声音
				}
				if(!ControlGloble.IsFound)
				{
					
					GUI.DrawTexture(kuangRect,(Texture2D)Resources.Load("velvovioImages/kuang",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//框
				}
				else if(ControlGloble.IsFound)
				{
					helptx =false;
					if(displayfont==1)//开启注释
					{
						string t=ControlGloble.Cwords;
						// Per-character width for centring: 90 design units for CwordsType 0, 42
						// for 1, and 26 for any other value.
						float tw =scw /2048.0f*26;
						if(ControlGloble.CwordsType ==0)
						{
							tw =scw /2048.0f*90;
						}
						else if (ControlGloble.CwordsType ==1)
						{
							tw =scw /2048.0f*42;
						}
						if(t.Length>0)
						{
							if(t.Length>0)
							{
								if (ControlGloble.CwordsType ==1)
								{
									
									if(t.Length<=12)
									{
										GUI.DrawTexture(new Rect((Screen.width-scw)/2F+scw/2048.0f*670,Screen.height/1536.0f*1330,scw/2048.0f*680,scw/2048.0f*73),(Texture2D)Resources.Load("velvovioImages/zmd",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//注解背景
										GUI.Label(new Rect((Screen.width-scw)/2F+((scw -tw*t.Length)/2),Screen.height/1536.0f*1310,tw*t.Length,sch/1536.0f*73),t,myStyle);//注解
									}
									else if(t.Length>12)
									{
										GUI.DrawTexture(new Rect(Screen.width/1920.0f*205,Screen.height/1536.0f*1165,Screen.width/1920.0f*1535,scw/2048.0f*100),(Texture2D)Resources.Load("velvovioImages/zmd",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//注解背景
										GUI.Label(new Rect((Screen.width-scw)/2F+((scw -scw/2048.0f*45*t.Length)/2),Screen.height/1536.0f*1150,45*t.Length,sch/1536.0f*73),t,myStyle);//注解
									}
								}
								else if(ControlGloble.CwordsType ==0)
								{
									if(t.Length<6)
									{
										GUI.DrawTexture(new Rect((Screen.width-scw)/2F+scw/2048.0f*670,Screen.height/1536.0f*1330,scw/2048.0f*680,scw/2048.0f*73),(Texture2D)Resources.Load("velvovioImages/zmd",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//注解背景
										GUI.Label(new Rect((Screen.width-scw)/2F+((scw -tw*t.Length)/2),Screen.height/1536.0f*1310,tw*t.Length,sch/1536.0f*73),t,myStyle);//注解
									}
									else if(t.Length>=6)
									{
										GUI.DrawTexture(new Rect(Screen.width/1920.0f*205,Screen.height/1536.0f*1165,Screen.width/1920.0f*1535,scw/2048.0f*100),(Texture2D)Resources.Load("velvovioImages/zmd",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//注解背景
										GUI.Label(new Rect((Screen.width-scw)/2F+((scw -scw/2048.0f*90*t.Length)/2),Screen.height/1536.0f*1150,90*t.Length,sch/1536.0f*73),t,myStyle);//注解
									}
								}
							}
						}
					}
					// Inverse of the pad drag mapping: gobScale 1 puts the knob at 1265 design
					// units, and each 3 of scale moves it 380 units up. ModelAng 0 puts the
					// rotation knob at 1318 and 360 at 685.
					if(ltstate!=1)
					{
						
						//计算laywz
						laywz =Screen.height/1536.0f*( 1265 - ((ControlGloble.gobScale - 1)/3.0f)*380);
					}
					if(ltstate!=2)				{
						
						
						//计算laxwz
						laxwz =scw/2048.0f *1318 - (ControlGloble.ModelAng/360.0f )*(scw/2048.0f *633) +(Screen.width-scw)/2;
					}
					
					GUI.DrawTexture(new Rect(Screen.width-scw/2048.0f*220,bilih+sch/1536.0f*896,scw/2048.0f*147,sch/1536.0f*639),
					                (Texture2D)Resources.Load("velvovioImages/txdxt",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);
					
					GUI.DrawTexture(new Rect(Screen.width-scw/2048.0f*186,laywz,scw/2048.0f*85,sch/1536.0f*45),
					                (Texture2D)Resources.Load("velvovioImages/dxbtn",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//放大缩小拉条
					
					GUI.DrawTexture(new Rect((Screen.width-scw)/2F+scw/2048.0f*550,bilih+sch/1536.0f*1400,scw/2048.0f*928,sch/1536.0f*137),
					                (Texture2D)Resources.Load("velvovioImages/xzlt",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//旋转拉条
					
					GUI.DrawTexture(new Rect(laxwz,bilih+sch/1536.0f*1430,scw/2048.0f*45,sch/1536.0f*85),
					                (Texture2D)Resources.Load("velvovioImages/xzBtn",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//拉条按钮
				}
				
			}
			else if(setting==2)//helppage
			{
				// The help background here comes from wenjianjia, while page 7 draws one from
				// velvovioImages on top of it.
				GUI.DrawTexture(new Rect (0, 0, Screen.width, Screen.height),(Texture2D)Resources.Load(wenjianjia+helpbackfile,typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//帮助背景
				// Pad help shows text only on page 7; pages 1 to 6 are images, each with its own
				// height.
				if(helppage == 1 )//帮助整体页面
				{
					GUI.DrawTexture(new Rect((Screen.width-scw)/2F+scw/2048.0f*80,(Screen.height-sch)/2F+sch/1536.0f*290,scw/2048.0f*1878,sch/1536.0f*994),
					                (Texture2D)Resources.Load(wenjianjia+"p1",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//帮助背景
				}
				else if (helppage == 2 )
				{
					GUI.DrawTexture(new Rect((Screen.width-scw)/2F+scw/2048.0f*80,(Screen.height-sch)/2F+sch/1536.0f*290,scw/2048.0f*1878,sch/1536.0f*994),
					                (Texture2D)Resources.Load(wenjianjia+"p2",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//帮助背景
				}
				else if (helppage == 3 )
				{
					GUI.DrawTexture(new Rect((Screen.width-scw)/2F+scw/2048.0f*80,(Screen.height-sch)/2F+sch/1536.0f*290,scw/2048.0f*1878,sch/1536.0f*994),
					                (Texture2D)Resources.Load(wenjianjia+"p3",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//帮助背景
				}
				else if(helppage == 4 )
				{
					GUI.DrawTexture(new Rect((Screen.width-scw)/2F+scw/2048.0f*80,(Screen.height-sch)/2F+sch/1536.0f*290,scw/2048.0f*1878,sch/1536.0f*978),
					                (Texture2D)Resources.Load(wenjianjia+"p4",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//帮助背景
				}
				
				else if(helppage == 5 )
				{
					GUI.DrawTexture(new Rect((Screen.width-scw)/2F+scw/2048.0f*80,(Screen.height-sch)/2F+sch/1536.0f*290,scw/2048.0f*1878,sch/1536.0f*1054),
					                (Texture2D)Resources.Load(wenjianjia+"p5",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//帮助背景
				}
				else if(helppage == 6)
				{
					GUI.DrawTexture(new Rect((Screen.width-scw)/2F+scw/2048.0f*80,(Screen.height-sch)/2F+sch/1536.0f*290,scw/2048.0f*1878,sch/1536.0f*478),
					                (Texture2D)Resources.Load(wenjianjia+"p6",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//帮助背景
				}
				else if(helppage == 7)
				{
					GUI.DrawTexture(new Rect (0, 0, Screen.width, Screen.height),(Texture2D)Resources.Load("velvovioImages/"+helpbackfile,typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//帮助背景
					GUI.DrawTexture(new Rect((Screen.width-scw)/2F+scw/2048.0f*80,(Screen.height-sch)/2F+sch/1536.0f*280,scw/2048.0f*1878,sch/1536.0f*1034),
					                (Texture2D)Resources.Load(wenjianjia+"p7",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//帮助背景
					// The content is 1854 design units tall and the view 914, so the text scrolls
					// vertically.
					scrollPosition7=GUI.BeginScrollView(new Rect((Screen.width-scw)/2F+scw/2048.0f*80,(Screen.height-sch)/2F+sch/1536.0f*390,scw/2048.0f*1878,sch/1536.0f*914),
					                                    scrollPosition7,new Rect(0,0,scw/2048.0f*1878,sch/1536.0f*1854),true,true);
					GUI.Label (new Rect(20,0,scw/2048.0f*1878,sch/1536.0f*1854),jieshao,myStyle1);	
					GUI.EndScrollView();
				}
				if(GUI.Button(new Rect((Screen.width-scw)/2F+scw/2048.0f*14,bilih+sch/1536.0f*1362,scw/2048.0f*168,sch/1536.0f*180),
				              (Texture2D)Resources.Load("velvovioImages/pPageBtn",typeof(Texture2D)),GUIStyle.none))//帮助页面上翻页
				{
					if(helppage>1)
					{
						helppage=helppage-1;
					}
				}
				if(GUI.Button(new Rect((Screen.width-scw)/2F+scw/2048.0f*1860,bilih+sch/1536.0f*1362,scw/2048.0f*168,sch/1536.0f*180),
				              (Texture2D)Resources.Load("velvovioImages/nPageBtn",typeof(Texture2D)),GUIStyle.none))//帮助页面下翻页
				{
					if(helppage<7)
					{
						helppage=helppage+1;
					}
				}
				// Only page 7 carries text on the pad.
				if (helppage==7)
				{
					jieshao="特别鸣谢国家科技部、大连高新园区动漫游产业管理办公室对本产品的研发给予的大力支持！"+
						"\n" +"特别感谢点名时间、追梦网在本产品的宣传推广中给予的大力支持！"+
							"\n" +"特别感谢吴甲先生，谢谢您在点名时间上给予的最高支持，给我们极大鼓舞！"+
								"\n" +
									"\n" +"感谢以下人员的辛勤工作：" +
										"\n" +
											"\n" +"总策划：周甲" +
												"\n" +
													"\n" +"产品经理：冯甲" +
														"\n" +
															"\n" +"策划&文案：何甲、吕甲" +
																"\n" +"程序设计：施甲、沈甲、韩甲、秦甲" +
																	"\n" +"技术支持：许甲、尤甲" +
																		"\n" +
																			"\n" +"2D设计" +
																				"\n" +
																					"\n" +"项目管理：蒋甲、魏甲" +
																						"\n" +"插图绘制：魏甲、陶甲、姜甲、谢甲、邹甲、柏甲、窦甲、章甲、云甲、苏甲、" +
																							"\n" +"潘甲、葛甲、奚甲、范甲、彭甲" +
																								"\n" +"界面设计：邹甲" +
																									"\n" +"包装设计：鲁甲、韦甲" +
																										"\n" +
																											"\n" +"3D动画" +
																												"\n" +
																													"\n" +"项目管理：苗甲、方甲" +
																														"\n" +"动画制作：俞甲、任甲、袁甲、柳甲" +
																															"\n" +"模型制作：鲍甲、史甲、唐甲、费甲、岑甲、倪甲、汤甲" +
																																"\n" +"游戏设计：滕甲" +
																																	"\n" +
																																		"\n" +"英文配音：Alice（美国）Bruce（美国）Chris（美国）" +
																																			"\n" +"中文配音：罗甲  毕甲  安甲" +
																																				"\n" +"音效：常甲（示例音乐机构）" +
																																					"\n" +
																																						"\n" +
																																							"\n" +"宣传推广：乐甲、何甲、傅甲" +
																																								"\n" +"宣传片&照片拍摄制作：皮甲、卞甲、齐甲、伍甲、余甲" +
																																									"\n" +
																																										"\n" +"网站制作：元甲、乐甲、何甲、韦甲" +
																																											"\n" +
																																												"\n" +"市场运营：卜甲、孟甲、平甲、和甲、萧甲、尹甲、戴甲、宋甲";
				}
				if(helppage==1)//第一个帮助按钮
				{
					GUI.DrawTexture(new Rect((Screen.width-scw)/2F+scw/2048.0f*486,(Screen.height-sch)/2F+sch/1536.0f*1392,scw/2048.0f*116,sch/1536.0f*100),
					                (Texture2D)Resources.Load("velvovioImages/1",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);
				}
				else
				{
					GUI.DrawTexture(new Rect((Screen.width-scw)/2F+scw/2048.0f*486,(Screen.height-sch)/2F+sch/1536.0f*1392,scw/2048.0f*116,sch/1536.0f*100),
					                (Texture2D)Resources.Load("velvovioImages/1-1",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);
				}
				if(helppage==2)
				{
					GUI.DrawTexture(new Rect((Screen.width-scw)/2F+scw/2048.0f*646,(Screen.height-sch)/2F+sch/1536.0f*1392,scw/2048.0f*116,sch/1536.0f*100),
					                (Texture2D)Resources.Load("velvovioImages/2",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);
				}
				else
				{
					GUI.DrawTexture(new Rect((Screen.width-scw)/2F+scw/2048.0f*646,(Screen.height-sch)/2F+sch/1536.0f*1392,scw/2048.0f*116,sch/1536.0f*100),
					                (Texture2D)Resources.Load("velvovioImages/2-1",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);
				}
				if(helppage==3)//一共是7个帮助按钮
				{
					GUI.DrawTexture(new Rect((Screen.width-scw)/2F+scw/2048.0f*806,(Screen.height-sch)/2F+sch/1536.0f*1392,scw/2048.0f*116,sch/1536.0f*100),
					                (Texture2D)Resources.Load("velvovioImages/3",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);
				}
				else
				{
					GUI.DrawTexture(new Rect((Screen.width-scw)/2F+scw/2048.0f*806,(Screen.height-sch)/2F+sch/1536.0f*1392,scw/2048.0f*116,sch/1536.0f*100),
					                (Texture2D)Resources.Load("velvovioImages/3-1",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);
				}
				if(helppage==4)
				{
					GUI.DrawTexture(new Rect((Screen.width-scw)/2F+scw/2048.0f*966,(Screen.height-sch)/2F+sch/1536.0f*1392,scw/2048.0f*116,sch/1536.0f*100),
					                (Texture2D)Resources.Load("velvovioImages/4",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);
				}
				else
				{
					GUI.DrawTexture(new Rect((Screen.width-scw)/2F+scw/2048.0f*966,(Screen.height-sch)/2F+sch/1536.0f*1392,scw/2048.0f*116,sch/1536.0f*100),
					                (Texture2D)Resources.Load("velvovioImages/4-1",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);
				}
				if(helppage==5)
				{
					GUI.DrawTexture(new Rect((Screen.width-scw)/2F+scw/2048.0f*1126,(Screen.height-sch)/2F+sch/1536.0f*1392,scw/2048.0f*116,sch/1536.0f*100),
					                (Texture2D)Resources.Load("velvovioImages/5",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);
				}
				else
				{
					GUI.DrawTexture(new Rect((Screen.width-scw)/2F+scw/2048.0f*1126,(Screen.height-sch)/2F+sch/1536.0f*1392,scw/2048.0f*116,sch/1536.0f*100),
					                (Texture2D)Resources.Load("velvovioImages/5-1",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);
				}
				if(helppage==6)
				{
					GUI.DrawTexture(new Rect((Screen.width-scw)/2F+scw/2048.0f*1286,(Screen.height-sch)/2F+sch/1536.0f*1392,scw/2048.0f*116,sch/1536.0f*100),
					                (Texture2D)Resources.Load("velvovioImages/6",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);
				}
				else
				{
					GUI.DrawTexture(new Rect((Screen.width-scw)/2F+scw/2048.0f*1286,(Screen.height-sch)/2F+sch/1536.0f*1392,scw/2048.0f*116,sch/1536.0f*100),
					                (Texture2D)Resources.Load("velvovioImages/6-1",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);
				}
				if(helppage==7)
				{
					GUI.DrawTexture(new Rect((Screen.width-scw)/2F+scw/2048.0f*1446,(Screen.height-sch)/2F+sch/1536.0f*1392,scw/2048.0f*116,sch/1536.0f*100),
					                (Texture2D)Resources.Load("velvovioImages/7",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);
				}
				else
				{
					GUI.DrawTexture(new Rect((Screen.width-scw)/2F+scw/2048.0f*1446,(Screen.height-sch)/2F+sch/1536.0f*1392,scw/2048.0f*116,sch/1536.0f*100),
					                (Texture2D)Resources.Load("velvovioImages/7-1",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);
				}
				// Same effect as the close button in drawPhone, but placed on the pad's 2048x1536
				// scale.
				if (GUI.Button(new Rect(Screen.width-scw/2048.0f*150,bilih+sch/1536.0f*50,scw/2048.0f*109,sch/1536.0f*101),
				               (Texture2D)Resources.Load("velvovioImages/hcloBtn",typeof(Texture2D)),GUIStyle.none))
				{
					setting=0;
					helpjs=Time.time;
					Resources.UnloadUnusedAssets();
				}
			}
		}
		else{
			GUI.DrawTexture(new Rect (0, 0, Screen.width, Screen.height),(Texture2D)Resources.Load("velvovioImages/Android/helppage",typeof(Texture2D)),ScaleMode.StretchToFill,true,10);//帮助背景
			
			if (GUI.Button(new Rect(Screen.width-scw/2048.0f*150,bilih+sch/1536.0f*50,scw/2048.0f*109,sch/1536.0f*101),
			               (Texture2D)Resources.Load("velvovioImages/hcloBtn",typeof(Texture2D)),GUIStyle.none))
			{
				helpjs=Time.time;
				helppagebool=false;
			}
		}
	}
	/// <summary>
	/// Point-in-rect test in GUI coordinates (y down), returning 1 for a hit and 0 otherwise. The
	/// bounds are strict, so a point exactly on an edge counts as outside, and a rect with zero or
	/// negative width or height never matches.
	/// </summary>
	int pengzhuang(Rect rect,float x,float y)//碰撞检测
	{
		if(x>rect.x
		   &&x<(rect.x+rect.width)
		   &&y>rect.y
		   &&y<(rect.y+rect.height))
		{
			return 1;
		}
		return 0;
	}
}
