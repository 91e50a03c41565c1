using UnityEngine;

public class IndicatorSurvey : MonoBehaviour {
	
	public GameObject indicatorGO;
	
	
	// Update is called once per frame
	void Update () {
		// Shown only while surveyAnswered is 0 and questions is non-empty.
		indicatorGO.SetActive (Main.session.user.surveyAnswered == 0
		                       && Main.gGlobal.data.survey.questions.Count != 0);
	}
}
