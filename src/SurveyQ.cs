/*
 * Builds one survey-question row: InitMenu loads the SurveyQ prefab, puts it under a parent object
 * and returns its component. SetInfo then fills that row from one question of a SurveyData.
 */
using UnityEngine;

public class SurveyQ : MonoBehaviour
{
	private void OnEnable()
	{
	}

	public bool CanDo()
	{
		return true;
	}

	private void Start()
	{
	}

	public float SetInfo(SurveyData data, int index)
	{
		// index must be valid in both QuestionIDs and Questions; the label reads title, ". ",
		// question.
		this.SurveyID = data.QuestionIDs[index];
		this.SurveyDescription.text = data.Title + ". " + data.Questions[index];
		this.surveyData = data;
		this.questionIndex = index;
		BoxCollider component = base.GetComponent<BoxCollider>();
		// Only the collider height changes; the same 40 is returned as the row height.
		component.size = new Vector3(component.size.x, 40f, component.size.z);
		return 40f;
	}

	private void OnClick()
	{
	}

	public SurveyQ()
	{
	}

	public static SurveyQ InitMenu(GameObject parent, Vector3 position)
	{
		GameObject gameObject = (GameObject)Object.Instantiate(Resources.Load("Prefab/UI/SurveyQ") as GameObject, new Vector3(0f, 0f, 5f), Quaternion.identity);
		// Parenting comes first so localPosition and localScale below are relative to the parent.
		gameObject.transform.parent = parent.transform;
		gameObject.transform.localPosition = position;
		gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		return gameObject.GetComponent<SurveyQ>();
	}

	private void Update()
	{
	}

	public uint SurveyID;

	public UIDragObject ownDrag;

	private SurveyData surveyData;

	private int questionIndex;

	public UILabel SurveyDescription;
}
