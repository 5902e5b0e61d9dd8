using UnityEngine;

public class DialogueTamara {

    public DialogueTree[] CreateDialogueTrees()
    {
        // Reaching item 0 in either tree makes the controller close Tamara's door if it is open
        // and call the time manager's TamaraReturn.
        DialogueTree[] dialogTrees = new DialogueTree[2];
        dialogTrees[0] = new DialogueTree("Tamara", 2);
            // Item 0 is never shown, as the controller starts each talk at item 1, so its response
            // target is never followed.
            dialogTrees[0].AddDialogueItem(0, "/*END", new string[] {""}, new int[]{1});
            dialogTrees[0].AddDialogueItem(1, "Jeg har ikke mere at tilføje.", new string[]{"Fortsæt"}, new int[]{0});

        // The tree is sized for 35 items, but only indices 0 to 18 are filled. Every response
        // target below stays within that range, so the empty slots are never looked up.
        dialogTrees[1] = new DialogueTree("Tamara", 35);
            dialogTrees[1].AddDialogueItem(0, "/*END", new string[] { "" }, new int[] { 0 });
            // The first response ends the talk after a single refusal at item 2; only the second
            // opens the questioning.
            dialogTrees[1].AddDialogueItem(1, "Hej. Hvad vil du?", new string[]{"Hej. Ja, jeg ville egentligt bare stille dem nogle spørgsmål omkring deres nabo.", "Hej… Jeg var lige i nabolaget og hørte om Victoria... Jeg kondolerer… Det kan være de har brug for en at snakke om det med?"}, new int[]{2, 3});
            dialogTrees[1].AddDialogueItem(2, "Nej... Jeg... Undskyld men det er et emne jeg simpelthen ikke kan tage stilling til lige nu...", new string[]{"Fortsæt"}, new int[]{0});
            // For example, the third response goes to item 6, whose second response goes to item
            // 9, whose only response returns to 0 and ends the talk.
            dialogTrees[1].AddDialogueItem(3, "Hmm… Nej ikke rigtigt… Men hvor kender du Victoria fra?", new string[]{"Jeg har undervist hende på universitetet…", "Jeg har undervist hende på gymnasiet...", "Jeg er en ven af hendes far..."}, new int[]{4, 5, 6});
            dialogTrees[1].AddDialogueItem(4, "Jaså…? Hov, vent, det kan da ikke være rigtigt?! Jeg og hende havde samme studieretning, men jeg har da aldrig set dig før! Skrid!", new string[]{"Fortsæt"}, new int[]{0});
            dialogTrees[1].AddDialogueItem(5, "Hmm… Okay… Men hvad bringer dig herud? Hendes gymnasie lå da tilbage i hendes hjemby...", new string[]{"Jeg var til en jobsamtale omkring et nyt arbejde på det lokale gymnasium...", "Jeg var en tillidsperson for hende, så hun kaldte mig herud for at hun havde en at tale med..."}, new int[]{7, 8});
            dialogTrees[1].AddDialogueItem(6, "Nå, så det er du? Men en ven af den mand er uden tvivl ikke hendes ven!", new string[]{"Jeg var en tillidsperson for hende, så hun kaldte mig herud for at hun havde en at tale med..", "Vent, hvorfor ikke?"}, new int[]{8, 9});
            // Items 5, 6 and 7 each offer a path to item 8, which is the only route to item 11.
            dialogTrees[1].AddDialogueItem(7, "Men… Hvordan har du så hørt om det? Det… Giver da ingen mening! Der er da noget lusket her?!", new string[]{"Lusket? Hvordan kan de sige sådan noget, jeg vil bare høre hvad der er sket!", "Lusket? Nej, nej. Nyheder spreder sig hurtigt du ved. Selvom det her var en lidt sørgelig en af slagsen, så jeg ville bare vide hvorfor..."}, new int[]{10, 8});
            dialogTrees[1].AddDialogueItem(8, "Du… Var hendes ven?", new string[]{"Ja! Og derfor er jeg simpelthen nødt til at vide hvad der skete med hende… Hørte de noget da det skete?", "Ja, noget i den stil… Sååå, ved de hvad der er sket?"}, new int[]{11, 12});
            dialogTrees[1].AddDialogueItem(9, "Det må du selv spørge din “ven” om, men du har i hvert fald intet at lave her! Skrid!", new string[]{"Fortsæt"}, new int[]{0});
            dialogTrees[1].AddDialogueItem(10, "Ikke engang en god forklaring eller undskyldning? Tja, de finder i hvert fald ikke ud af noget her! Skrid!", new string[]{"Fortsæt"}, new int[]{0});
            // Item 11 branches to items 13, 14 and 15. Items 13, 16, 17 and 18 each close the talk
            // with a single response back to 0.
            dialogTrees[1].AddDialogueItem(11, "Tja… Jeg hørte ikke andet end at der var nogen der bankede voldsomt på hendes dør… Det var sikkert hendes kæreste, da det ikke er første gang.", new string[]{"Hendes kæreste? Kunne han have noget med det at gøre?", "Hvorfor mener de at det var hendes kæreste der bankede på hendes dør?", "Ikke første gang? Er han sådan en slyngel der belastede hende da?"}, new int[]{13, 14, 15});
            dialogTrees[1].AddDialogueItem(12, "For at være helt ærlig… Nej, det gør jeg ikke.", new string[]{"Fortsæt"}, new int[]{0});
            dialogTrees[1].AddDialogueItem(13, "Det… Det ved jeg da ikke! Hvad med at du selv spørger ham om det?", new string[]{"Fortsæt"}, new int[]{0});
            dialogTrees[1].AddDialogueItem(14, "Hørte du ikke hvad jeg sagde? “Ikke første gang” som i han har gjort det før, så det ville ikke overraske mig.", new string[]{"Så han har nærmest en historie for den her opførsel? Hvor godt kender de hendes kæreste da?", "Jaså… Men han var her altså forleden? Ved du hvad det var han ville?"}, new int[]{16, 17});
            // Items 14 and 15 both lead to item 17, so the two lines of questioning can end on the
            // same reply.
            dialogTrees[1].AddDialogueItem(15, "Han er ikke nogen slyngel! Nej… Jeg mener nej han var vist rimelig god mod hende.", new string[]{"Jaså… Men han var her altså forleden? Ved du hvad det var han ville?", "Ikke nogen slyngel, siger de? Hvordan kan det være de forsvarer ham, især hvis han viser den slags opførsel?"}, new int[]{17, 18});
            dialogTrees[1].AddDialogueItem(16, "Godt nok… Min venindes kæreste er skam også min ven, uanset hans manerer… Men jeg må løbe, mit tv program starter om lidt.", new string[]{"Fortsæt"}, new int[]{0});
            dialogTrees[1].AddDialogueItem(17, "Tja, jeg har hørt at de har haft nogle problemer på det seneste… Men nuvel, jeg har ikke mere tid til at snakke, så du må nok komme videre.", new string[]{"Fortsæt"}, new int[]{0});
            dialogTrees[1].AddDialogueItem(18, "Øhh, det… Altså, jeg ved virkelig ikke hvad han ville! Lad mig nu være, jeg gider ikke høre mere om hende lige nu...", new string[]{"Fortsæt"}, new int[]{0});

        return dialogTrees;
    }
}
