/*
 * Checks single rules behind the jobs. One test builds a bare scene of its own, one walks the
 * dialogue trees directly and one drives MovementPath with no scene at all. The rest play the full
 * game through Play's commands to reach branches and refusals that the job tests don't take.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests
{
    [Fact]
    public void IntroScriptFadesInItsTextAndLeavesOnE()
    {
        // The scene holds only what IntroScript is expected to need: a player with a
        // FirstPersonController, a child camera with Raycasting and PlayerController, an Intro
        // with a CanvasGroup and a child Text, and an object tagged TrykE.
        Engine.RegisterScene("IntroLayout", () =>
        {
            GameObject player = new GameObject("FPSController");
            player.AddComponent<FirstPersonController>();
            GameObject view = new GameObject("Camera");
            view.transform.SetParent(player.transform);
            view.AddComponent<Raycasting>();
            view.AddComponent<PlayerController>();
            GameObject intro = new GameObject("Intro");
            intro.AddComponent<CanvasGroup>();
            new GameObject("Text").AddComponent<Text>().transform.SetParent(intro.transform);
            new GameObject("TrykE").tag = "TrykE";
            intro.AddComponent<IntroScript>();
        });
        Engine.LoadScene("IntroLayout");
        Play.Run("wait 1");
        Text text = Play.Get<Text>("Text");
        // At one second the text is still fully transparent and the player frozen; by 3.1 seconds
        // it has begun to show and the E hint is active.
        Assert.Equal(0, text.color.a);
        Assert.False(Play.CanMove);
        Play.Run("wait 2.1");
        Assert.True(text.color.a > 0);
        Assert.True(Play.Obj("TrykE").activeSelf);
        // E gives movement back at once, but the Intro object is gone only a second later.
        Play.Run("press e");
        Assert.True(Play.CanMove);
        Play.Run("wait 1");
        Assert.Null(Play.Obj("Intro"));
    }

    [Fact]
    public void EveryAnswerLeadsToAFilledLine()
    {
        // Both characters' trees are joined in one list, so trees[1] below is the second tree in
        // this order.
        List<DialogueTree> trees = new List<DialogueTree>(new DialogueJohanna().CreateDialogueTrees());
        trees.AddRange(new DialogueTamara().CreateDialogueTrees());
        foreach (DialogueTree tree in trees)
            for (int i = 0; ; i++)
            {
                DialogueItem item;
                // A tree exposes no count here, so its items are read by index until
                // GetDialogueItem throws IndexOutOfRangeException; null items are skipped.
                try { item = tree.GetDialogueItem(i); }
                catch (System.IndexOutOfRangeException) { break; }
                // Every answer's target index must give an item, so no answer leads nowhere.
                for (int r = 0; item != null && r < item.GetNumberOfResponses(); r++)
                    Assert.NotNull(tree.GetDialogueItem(item.GetResponse(r).GetResponseTarget()));
            }
        // The first answer of item 8 in the second tree must lead to the line holding the END
        // marker.
        Assert.Equal("/*END", trees[1].GetDialogueItem(trees[1].GetDialogueItem(8).GetResponse(0).GetResponseTarget()).GetMessage());
    }

    [Fact]
    public void SendingThePlayerAwayLocksJohannasDoor()
    {
        Play.NewGame();
        // Response3 then Response1 is the branch that sends the player away; the door must end
        // shut and locked, with the player free.
        Play.Run("look obj_ap4_frontdoorAp2", "press e", "wait 10", "click Response3", "click Response1");
        DoorInteraction door = Play.Get<DoorInteraction>("obj_ap4_frontdoorAp2");
        Assert.False(door.GetOpen());
        Assert.True(Play.CanMove);
        Assert.Contains("play DoorLocked", Play.Run("look obj_ap4_frontdoorAp2", "press e"));
    }

    [Fact]
    public void PinIsTakenFromEitherDigitRowAndAWrongOneIsRefused()
    {
        Play.NewGame();
        // A wrong fourth digit shows the wrong-PIN text and clears the entry, so the first mark is
        // gone and no SMS screen opens.
        Play.Run("look obj_ap1_victoriaMobil", "press e", "press alpha0", "press alpha6", "press alpha1", "press alpha6", "wait 0.1");
        Assert.NotNull(GameObject.Find("obj_ap1_victoriaMobil(Clone)/MobileScreen/Picture_PinScreen/Text_WrongPin"));
        Assert.Null(GameObject.Find("obj_ap1_victoriaMobil(Clone)/MobileScreen/Picture_PinScreen/Mark_MobilePin1"));
        Assert.Null(GameObject.Find("obj_ap1_victoriaMobil(Clone)/MobileScreen/Picture_SMSScreen"));
        // The right PIN, typed with keypad keys mixed with a top-row key, is accepted all the
        // same.
        Play.Run("press keypad0", "press keypad6", "press alpha0", "press keypad6", "wait 0.1");
        Assert.NotNull(GameObject.Find("obj_ap1_victoriaMobil(Clone)/MobileScreen/Picture_SMSScreen"));
    }

    [Fact]
    public void TamarasComputerTakesHerPasswordAndRefusesVictorias()
    {
        Play.NewGame();
        Play.Run("look obj_ap3_computer", "press e");
        // Victoria's password is refused on Tamara's computer, giving the error sound and no
        // desktop.
        string output = Play.Run("press m", "press i", "press t", "press s", "press y", "press return");
        Assert.Contains("play ComputerError", output);
        Assert.False(Play.Obj("obj_ap3_ComputerbaggrundImage").activeSelf);
        // Five backspaces remove the five letters typed before; her password is then entered one
        // key per letter.
        for (int i = 0; i < 5; i++) Play.Run("press backspace");
        foreach (char c in "JOACHIM") Play.Run("press " + c);
        Play.Run("press return");
        Assert.True(Play.Obj("obj_ap3_ComputerbaggrundImage").activeSelf);
    }

    [Fact]
    public void TamaraWaitsWhileThePlayerIsOnHerBalcony()
    {
        Play.NewGame();
        // The player is carried to Tamara's balcony before her arrival time.
        Play.Run("look path_JohannaTamara_Collider", "press e", "wait 8");
        Play.SetClock(445);
        // While the player is on her balcony the SMS is held back. Coming back along the path
        // sends it within 0.1 seconds, and the path loses its BalconyInteraction.
        Play.Run("wait 6");
        Assert.False(Play.Obj("SMSPanel").activeSelf);
        Play.Run("look path_JohannaTamara_Collider", "press e", "wait 0.1");
        Assert.True(Play.Obj("SMSPanel").activeSelf);
        Assert.Null(Play.Get<BalconyInteraction>("path_JohannaTamara_Collider"));
    }

    [Fact]
    public void TalkingToTamaraAsSheArrivesHoldsHerUp()
    {
        Play.NewGame();
        // 449 plus three seconds passes her arrival at 450; the object named root is then looked
        // at and talked to.
        Play.SetClock(449);
        Play.Run("wait 3", "look root", "press e");
        Assert.Equal("Hej. Hvad vil du?", Play.Text("MessageText"));
        DoorInteraction front = Play.Get<DoorInteraction>("obj_ap4_frontdoorAp3");
        Play.Run("wait 20");
        // While the dialogue is open she stays outside with her Animator off; after two answers
        // and 11 seconds her door opens.
        Assert.False(front.GetOpen());
        Assert.False(Play.Get<Animator>("Tamara").enabled);
        Play.Run("click Response1", "click Response1", "wait 11");
        Assert.True(front.GetOpen());
    }

    [Fact]
    public void UsingTheExitEndsTheGameAtOnce()
    {
        Play.NewGame();
        // At 899 plus two seconds the game time is up; using the exit then shows the fade screen
        // at once, not after the 30 seconds seen in the clock test.
        Play.SetClock(899);
        Play.Run("wait 2", "look EndingCollider", "press e");
        Assert.True(Play.Obj("EndingFadeScreen").activeSelf);
        Assert.False(Play.CanMove);
    }

    [Theory]
    [InlineData("abc", "abccba")]
    [InlineData("abcd", "abcddcba")]
    public void BalconyPathGoesOutAndBackOverItsPoints(string points, string expected)
    {
        // The path runs outside any scene, and its points are bare objects named by single
        // letters.
        GameObject go = new GameObject("path");
        MovementPath path = go.AddComponent<MovementPath>();
        path.PathSequence = new Transform[points.Length];
        for (int i = 0; i < points.Length; i++) path.PathSequence[i] = new GameObject(points[i].ToString()).transform;
        string visited = "";
        // The enumerator is run to its end, so one call covers a trip out and back: each point in
        // order, then in reverse, with the last point visited twice, so abc gives abccba.
        IEnumerator<Transform> next = path.GetNextPathPoint();
        while (next.MoveNext()) visited += next.Current.name;
        Assert.Equal(expected, visited);
        // After the round trip the direction is expected to be 1.
        Assert.Equal(1, path.movementDirection);
    }
}
