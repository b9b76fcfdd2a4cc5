/*
 * Shows the character chosen in GameConstants.activeCharacter, either by swapping the skin
 * material on this object's SkinnedMeshRenderer or by enabling one of four preset objects. Start
 * picks the path from isMaterial, so each component works in one mode only. Values outside 1 to 4
 * just print a message and leave everything as it was.
 */
using UnityEngine;
using DG.Tweening;

public class LoadPlayer : MonoBehaviour {

	public Material firstSkin;
	public Material secondSkin;
	public Material thirdSkin;
    public Material fourthSkin;

    /// <summary>
    /// Index of the slot in the renderer's materials array that gets replaced; it must be below the
    /// array length or loadMaterial throws.
    /// </summary>
    public int MaterialLayerNumber;

	public GameObject firstObj;
	public GameObject secondObj;
	public GameObject thirdSObj;
	public GameObject fourthObj;

	public bool isMaterial;

	//for load on every  existing object a unique material to hide sorthed character





	public void loadObject()
	{
		switch (GameConstants.activeCharacter) {
		// Character 1 changes nothing, so whatever objects are active in the scene stay as they
		// are.
		case 1:

			break;
		case 2:
			firstObj.SetActive (false);
			secondObj.SetActive (true);


			thirdSObj.SetActive (false);
			fourthObj.SetActive (false);
			break;

		case 3:
			firstObj.SetActive (false);
			secondObj.SetActive (false);

			thirdSObj.SetActive (true);
			fourthObj.SetActive (false);
			break;
		case 4:
			firstObj.SetActive (false);
			secondObj.SetActive (false);
			thirdSObj.SetActive (false);

			fourthObj.SetActive (true);
			break;
		default:
			print ("def obj");
			break;

		}


	}


    //load a material on existing charachter object
	public void loadMaterial()
	{
		// The fetched array is edited and then assigned back to materials, because changing the
		// returned array alone does not update the renderer.
		Material[] tempMat = gameObject.GetComponent<SkinnedMeshRenderer> ().materials;

		switch (GameConstants.activeCharacter) {

		case 1:
			tempMat [MaterialLayerNumber] = firstSkin;
			gameObject.GetComponent<SkinnedMeshRenderer> ().materials = tempMat;
            break;
		case 2:
			tempMat [MaterialLayerNumber] = secondSkin;
			gameObject.GetComponent<SkinnedMeshRenderer> ().materials = tempMat;

			break;

		case 3:
			tempMat [MaterialLayerNumber] = thirdSkin;
			gameObject.GetComponent<SkinnedMeshRenderer> ().materials = tempMat;

			break;
        case 4:
            tempMat [MaterialLayerNumber] = fourthSkin;
            gameObject.GetComponent<SkinnedMeshRenderer> ().materials = tempMat;

            break;
        default:
            print("def mat");
			break;

		}


	}

	// Use this for initialization
	void Start () {
		
		Debug.Log ("Start:character: " + GameConstants.activeCharacter);
		if (isMaterial) {
			loadMaterial ();

		} else {
			loadObject ();
		}
	}





}
