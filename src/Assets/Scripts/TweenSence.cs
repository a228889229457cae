/*
 * A loading screen shows one of two textures at random, then after one second loads the scene
 * named by the SenceName preference, or EnCardTest when it is empty.
 */
using UnityEngine;

public class TweenSence : MonoBehaviour {
	public GameObject plane;
	public Texture2D[] loadingTex=new Texture2D[2];
	// Use this for initialization
	void Start () {
		plane.renderer.material.mainTexture=loadingTex[UnityEngine.Random.Range(0,2)];
		Invoke("GotoScene",1);
	}

	void GotoScene(){
		if(PlayerPrefs.GetString("SenceName")==null || PlayerPrefs.GetString("SenceName").Equals(string.Empty)){
			Application.LoadLevel("EnCardTest");
		}else{
			Application.LoadLevel(PlayerPrefs.GetString("SenceName"));
		}
	}

	
	// Update is called once per frame
	void Update () {
	
	}
}
