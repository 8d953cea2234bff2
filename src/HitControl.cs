using UnityEngine;

public class HitControl : MonoBehaviour {


    const float fadeDis = 100f;
    const float speed = 100f;	//上升速度

	// Use this for initialization
	void Start () {
    }

    // Update is called once per frame
    void Update () {
	
		if(this.transform.localPosition.y<fadeDis){
            // Rises along y at speed units per second and resets x and z to 0 each frame.
            this.transform.localPosition = new Vector3(0f, this.transform.localPosition.y + Time.deltaTime * speed, 0f);
		}else{
            // The label removes itself once local y reaches fadeDis.
            Destroy(this.gameObject);
		}
	}
}
