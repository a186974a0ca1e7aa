/*
 * Moves a warrior along the iTween path matching its name, so Warrior1 uses path1 and so on, and
 * turns it to face a point slightly ahead. Other names leave it unmoved.
 */
using UnityEngine;

public class movingOnPath : MonoBehaviour {
    float distance;
	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        // Advances 3.75 units per second, whatever the frame rate.
        distance += 3.75f * Time.deltaTime;

        string path = null;
        switch (gameObject.name)
        {
            case "Warrior1":
                path = "path1";
                break;
            case "Warrior2":
                path = "path2";
                break;

            case "Warrior3":
                path = "path3";
                break;

            case "Warrior4":
                path = "path4";
                break;
        }

        if (path == null)
        {
            return;
        }
        Debug.Log(path);
        float totalLength = iTween.PathLength(iTweenPath.GetPath(path));
        // Example: 7.5 units along a 30-unit path gives a ratio of 0.25. Clamping holds the object
        // at the path's end once distance passes its length.
        float ratio = distance / totalLength;
        if (ratio < 0f) ratio = 0f;
        if (ratio > 1f) ratio = 1f;
        iTween.PutOnPath(this.gameObject, iTweenPath.GetPath(path), ratio);
        Vector3 nextPosition = iTween.PointOnPath(iTweenPath.GetPath(path), ratio + 0.01f);
	    this.transform.LookAt(nextPosition);
	}
}
