using System.Collections.Generic;

// One page of the survey: its question and the answers to pick from, as SurveyQ and SurveyA show
// them. Loaded at start from the survey table (Global.LoadTables).
public class SurveyData
{
	public List<uint> QuestionIDs = new List<uint>();
	public string Title;
	public List<string> Questions = new List<string>();
	public List<uint> SurveyIds = new List<uint>();
	public List<string> Descriptions = new List<string>();
	public int SelectType;
	public List<int> AnswerTypes = new List<int>();
}

// The same page under the names that PanelSurvey reads it by.
public class SurveyUser : SurveyData
{
	public ushort surveyID { get { return (ushort)QuestionIDs[0]; } }
	public List<uint> surverUserAnswerIndex { get { return SurveyIds; } }
	public List<string> cSurverUserAnswerList { get { return Descriptions; } }
	public List<int> surveyListQ { get { return AnswerTypes; } }
	public int ssurverSelectAtype { get { return SelectType; } }
}

// A page that PanelSurvey has built: its question row, its answer rows and their inputs.
public class SecondClick
{
	public SurveyUser surveyUserA;
	public List<UICheckbox> cboxSsurveyA;
	public List<UIInput> cfieldSsurveyA;
	public List<SurveyA> sSurveyAlist;
	public SurveyQ sSurveyQgameObject;
	public float setTitleNumber;
}

// The survey's pages by number, read from a text table (Page, Title, Question, SelectType, and the
// answers' AnswerIds, Answers and AnswerTypes, each a list).
public class SurveyTable
{
	public Dictionary<uint, SurveyUser> surveyMenuQAList = new Dictionary<uint, SurveyUser>();
	public Dictionary<uint, SurveyUser> questions { get { return surveyMenuQAList; } }

	public void Load(string table)
	{
		TextTableReader reader = new TextTableReader(table);
		for (reader.Begin(); !reader.End(); reader.Next())
		{
			SurveyUser page = new SurveyUser();
			uint number;
			string question;
			reader.Read("Page", out number);
			reader.Read("Title", out page.Title);
			reader.Read("Question", out question);
			reader.Read("SelectType", out page.SelectType);
			reader.Read("AnswerIds", out page.SurveyIds);
			reader.Read("Answers", out page.Descriptions);
			reader.Read("AnswerTypes", out page.AnswerTypes);
			page.QuestionIDs.Add(number);
			page.Questions.Add(question);
			surveyMenuQAList[number] = page;
		}
	}
}
