/*
 * Hides one indexed tutorial panel, reloads its localized message, and reassigns its close-button
 * handler.
 */
using UnityEngine;
public partial class PanelTutorial : MonoBehaviour
{   
    public void close(int index)
    {
        InstructionPanel[index].SetActive (false);
        // The lookup key appends the index, so index 2 reads "MSG_CARD_DETAIL_NO_ENCHANT2".
        InstructionMessage[index].text = Main.gGlobal.gameData.language.getText("MSG_CARD_DETAIL_NO_ENCHANT" + index);
        ButtonClose[index].onButtonClick = buttonClose;
    }
}
