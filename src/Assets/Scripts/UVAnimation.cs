/*
 * Flips a material between cells 0 and 1 of a Colu by Row texture sheet. Cell 0 holds for a random
 * Speed1 time and cell 1 for a random Speed2 time.
 */
using UnityEngine;

public class UVAnimation : MonoBehaviour {
	public bool Playing=true;
	Vector2 texScale;
	Vector2 offset;
	int frame;
	int frameNum;
	public float Speed1Min=1;
	public float Speed1Max=3;
	public float Speed2Min=0.2f;
	public float Speed2Max=0.5f;
	float fps;
	public int Colu=2;
	public int Row=1;
	// Use this for initialization
	void Start () {
		frameNum=Row*Colu;
		// With the default 2 by 1, scale is (0.5,1) and cell 1's offset is (0.5,0).
		texScale=new Vector2((float)1/Colu,(float)1/Row);
		renderer.material.mainTextureScale=texScale;
		offset=new Vector2();
		Play();
	}
	
	public void Play(){
		Playing=true;
		frame=0;
		// On the first Play fps is 0, so cell 0 shows at once; later calls reuse the last random
		// delay.
		Invoke("TexUpdate1",fps);
	}

	public void Stop(){
		Playing=false;
		CancelInvoke("TexUpdate1");
		CancelInvoke("TexUpdate2");
	}

	void TexUpdate1(){
		if(Playing){
			frame=0;
			offset.x=(frame%Colu)*texScale.x;
			offset.y=(frame/Colu)*texScale.y;
			renderer.material.SetTextureOffset("_MainTex",offset);
			fps=UnityEngine.Random.Range(Speed1Min,Speed1Max);
			Invoke("TexUpdate2",fps);
		}
	}

	void TexUpdate2(){
		if(Playing){
			frame=1;
			offset.x=(frame%Colu)*texScale.x;
			offset.y=(frame/Colu)*texScale.y;
			renderer.material.SetTextureOffset("_MainTex",offset);
			fps=UnityEngine.Random.Range(Speed2Min,Speed2Max);
			Invoke("TexUpdate1",fps);
		}
	}
}
