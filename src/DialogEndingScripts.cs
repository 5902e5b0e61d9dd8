/*
 * Routes a dialogue ending name to a handler for each character, choosing Johanna's first-visit or
 * second-visit handler from a flag. Any name other than "Johanna" or "Tamara" does nothing.
 */
using UnityEngine;

public class DialogEndingScripts : MonoBehaviour
{
    private bool beenThereBeforeJohanna;
    public void EndDialog(string ending)
    {
        if (ending == "Johanna" && !beenThereBeforeJohanna)
        {
            JohannaFirstTime();
        }
        else if (ending == "Johanna")
        {
            JohannaSecondTime();
        }
        else if (ending == "Tamara")
        {
            TamaraFirstTime();
        }
    }

    void JohannaFirstTime()
    {

    }

    void JohannaSecondTime()
    {

    }

    void TamaraFirstTime()
    {

    }
}
