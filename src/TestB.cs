using UnityEngine;

public class TestB : MonoBehaviour {

    // Use this for initialization
    void Start ()
    {
        GetComponent<GOButton>().onButtonClick = ButtonClickSkins1;
    }

    // Update is called once per frame
    void Update () {
		
	}

    private void ButtonClickSkins1()
    {
    }
}
