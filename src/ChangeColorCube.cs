/*
 * Recolours the object's own two materials to match a player, using colours taken from copies of
 * six materials loaded from Resources in Start.
 */
using UnityEngine;

public class ChangeColorCube : MonoBehaviour {
    Material blackMat;
    Material whiteMat;
    Material greenD;
    Material blueD;
    Material redD;
    Material yellowD;
    Material[] mats;

	// Use this for initialization
	void Start () {
        blackMat = Instantiate(Resources.Load("Materials/black")) as Material;
        whiteMat = Instantiate(Resources.Load("Materials/white")) as Material;
        greenD = Instantiate(Resources.Load("Materials/greenD")) as Material;
        blueD = Instantiate(Resources.Load("Materials/blueD")) as Material;
        redD = Instantiate(Resources.Load("Materials/redD")) as Material;
        yellowD = Instantiate(Resources.Load("Materials/yellowD")) as Material;
        // The renderer needs at least two materials, because ChangeColorNow writes slots 0 and 1
        // of this array.
        mats = renderer.materials;
	}
	
    public void ChangeColorNow(string player){
        if(player == "red"){
            mats[0].color = redD.color;
            mats[1].color = whiteMat.color;
        }
        if (player == "green"){
            mats[0].color = greenD.color;
            mats[1].color = whiteMat.color;
        }
        if (player == "blue"){
            mats[0].color = blueD.color;
            mats[1].color = whiteMat.color;
        }
        // Yellow pairs its colour with black in slot 1, while the others use white; any other
        // string leaves the colours unchanged.
        if (player == "yellow"){
            mats[0].color = yellowD.color;
            mats[1].color = blackMat.color;
        }
    }
}
