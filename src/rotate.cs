using UnityEngine;

/// <summary>
/// Spins its object and drops the truck into place once at startup.
/// </summary>
public class rotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // After 0.5 s the object named truck springs to y 7.48 over 1 s with an elastic ease.
        iTween.MoveTo(GameObject.Find("truck"),iTween.Hash("y",7.48f,"time",1f,"delay",0.5f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","","oncompletetarget",gameObject));
	
	}
	
	// Update is called once per frame
	void Update () {
        // 80 degrees per second about -z, so one full turn takes 4.5 s whatever the frame rate.
        transform.Rotate(Vector3.back * Time.deltaTime * 80);
	}
}
