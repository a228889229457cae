/*
 * Holds the static state that other scripts read and write: the camera and LightMask found in
 * Awake, the game and tracking flags, the language and sound settings, a card-name table and
 * paired dialogue lines. InputPosition gives the first touch, or the mouse when there is no touch.
 * GuiRectTest checks an input point against VELVOVIO_MainGUI.GuiRect. GameOver clears both flags
 * and calls OnGameOver on each card still detected or tracked.
 */
using UnityEngine;
using System.Collections.Generic;

public class ControlGloble : MonoBehaviour {
	public static Camera mainCamera;
	public static bool IsGameIng;
	public static bool IsFound;
	public static int soundType;//0中文 1英文 2无声
	public static int soundEffectType;//0开 1关
	public static int soundEffectTypeTemp;
	public static int CwordsType;//0中文 1英文
	public static int CwordsTypeTemp;
	public static string Cwords="";
	public static float gobScale=1;
	public static float gobScaleTemp=1;
	public static float ModelAng;
	public static string DebugMessage="";
	public static GameObject LightMask;
	public static Dictionary<string,string> CardName=new Dictionary<string,string>(){
		{"fish2","鱼"},{"light","灯"},{"bus","公共汽车"},{"car","汽车"},{"clock","钟"},{"taxi","出租车"}
	};
	public static string[] CardTalkNameEn1={"Hello!","How are you?"};
	public static string[] CardTalkNameEn2={"Good morning!","Nice to meet you!"};
	public static string[] CardTalkNameEn3={"What's your name?","My name is Tom."};
	public static string[] CardTalkNameEn4={"How old are you?","I am six."};
	public static string[] CardTalkNameEn5={"Thank you!","You're welcome!"};
	public static string[] CardTalkNameEn6={"Goodbye!","See you tomorrow!"};
	public static string[] CardTalkNameCn1={"你好！","你好吗？"};
	public static string[] CardTalkNameCn2={"早上好！","很高兴认识你！"};
	public static string[] CardTalkNameCn3={"你叫什么名字？","我叫汤姆。"};
	public static string[] CardTalkNameCn4={"你几岁了？","我六岁了。"};
	public static string[] CardTalkNameCn5={"谢谢你！","不客气！"};
	public static string[] CardTalkNameCn6={"再见！","明天见！"};

	void Awake () {
		// mainCamera is the Camera on this same object.
		mainCamera=camera;
		LightMask=GameObject.Find("LightMask");
	}

	public static Vector3 InputPosition(){
		if(Input.touchCount>0){
			return Input.GetTouch(0).position;
		}
		return Input.mousePosition;
	}

	//p为输入坐标(左下为原点)，GuiRect为GUI坐标(左上为原点)
	public static bool GuiRectTest(Vector3 p){
		for(int i=0;i<VELVOVIO_MainGUI.GuiRect.Length;i++){
			// Input y counts up from the bottom and GUI y counts down from the top. On a
			// 600-pixel-high screen, an input at y 100 is tested at GUI y 500.
			if(VELVOVIO_MainGUI.GuiRect[i].Contains(new Vector2(p.x,Screen.height-p.y))){
				return true;
			}
		}
		return false;
	}

	public static void GameOver(){
		IsGameIng=false;
		IsFound=false;
		foreach(TrackableBehaviour tb in FindObjectsOfType(typeof(TrackableBehaviour))){
			if(tb.CurrentStatus==TrackableBehaviour.Status.DETECTED || tb.CurrentStatus==TrackableBehaviour.Status.TRACKED){
				// Every card in the DETECTED or TRACKED state needs a ControlImageTargetIn
				// component, because the result of GetComponent is called directly.
				tb.GetComponent<ControlImageTargetIn>().OnGameOver();
			}
		}
	}
}
