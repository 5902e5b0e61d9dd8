/*
 * Builds Johanna's three dialogue trees as tables of numbered items, where each response names the
 * item it leads to and item 0 holds the marker that ends the talk. Dialogue uses tree 1 on the
 * first visit, tree 2 on the second and tree 0 on every later one.
 */
using UnityEngine;

public class DialogueJohanna {

    public DialogueTree[] CreateDialogueTrees() {
        // Each tree's item count must be at least its highest item index plus one. Each response
        // text needs a target at the same position, because AddDialogueItem reads both arrays by
        // the same index.
        DialogueTree[] dialogTrees = new DialogueTree[3];

        // Dialog til default (den åbne dialog, hvor historie + objekter fremføres)
        dialogTrees [0] = new DialogueTree ("Johanna", 2);
            dialogTrees [0].AddDialogueItem(0, "/*ENTRE", new string[]{""}, new int[]{1});
	        // The single response leads straight back to item 0, so this repeat visit is one line
	        // long.
	        dialogTrees [0].AddDialogueItem(1, "Jeg har fortalt dig alt hvad jeg ved.", new string[]{"Fortsæt"}, new int[]{0});

        // Dialog 1 ift. lukket dialog (hvor historie ikke alene fremføres)
        dialogTrees[1] = new DialogueTree("Johanna", 10);
            dialogTrees[1].AddDialogueItem(0, "/*END", new string[]{""}, new int[]{0});
            // For example, picking the second response goes to item 3. Its first response goes to
            // item 5, that item's first response goes to item 8, and item 8's only response leads
            // back to 0, ending the talk with the door locked.
            dialogTrees[1].AddDialogueItem(1, "Hej, er i her nu igen?", new string[]{"Hej frue. Jeg er ikke med politiet, jeg kendte Victoria. Jeg har nogle spørgsmål om det der skete i går.", "Så vidt jeg ved har jeg aldrig været her før?", "Hej frue, ja undskyld vi har lige lidt flere spørgsmål hvis du har tid?"}, new int[]{2, 3, 4});
            dialogTrees[1].AddDialogueItem(2, "Hmm, kan ikke mindes at have set dig før. Men hun havde så mange rendende. Hvad var det du sagde du ville?", new string[]{"Jeg ville høre om jeg måtte komme indenfor lidt. Er der mulighed for at vi kunne sætte os hos dig?", "Jeg ville høre om jeg måtte stille dig nogle spørgsmål omkring i går?"}, new int[]{5, 6});
            dialogTrees[1].AddDialogueItem(3, "Hmm, nej det kan godt ske. Nå men hvad vil du?", new string[]{"Jeg ville høre om jeg måtte komme indenfor lidt/Er der mulighed for at vi kunne sætte os hos dig?", "Jeg ville høre om jeg måtte stille dig nogle spørgsmål omkring i går?"}, new int[]{5, 6});
            // The first response ends the talk at once; the second leads to item 7 and on to the
            // entry path at item 9.
            dialogTrees[1].AddDialogueItem(4, "Hmm, du ligner ikke rigtigt en politimand. Men jeg har ikke mere at sige. Og for min skyld kan i godt tage hjem igen, så vi kan få noget fred her.", new string[]{"Okay, tak for din tid.", "Hør her, om vi skal snakke her eller nede på stationen kan være lige meget for mig, men nok ikke for dig."}, new int[]{0, 7});
            dialogTrees[1].AddDialogueItem(5, "Indenfor?", new string[]{"Ja indenfor, jeg skal have undersøgt din lejlighed!", "Ja, jeg vil gerne stille dig nogle spørgsmål, men føler ikke gangen er det rigtige sted til det. Føler det er mere passende at gøre inde hos dem frue."}, new int[]{8, 6});
            dialogTrees[1].AddDialogueItem(6, "Hmm, jo okay. Kom indenfor. Jeg kan høre vandet koger, er tilbage lige om et øjeblik", new string[]{"Fortsæt"}, new int[]{9});
            dialogTrees[1].AddDialogueItem(7, "Fint, så kom ind. Men kan ikke forstå i gør så meget ud af hendes selvmord. Verden vil ikke savne tabet af hende", new string[]{"Fortsæt"}, new int[]{9});
            dialogTrees[1].AddDialogueItem(8, "Nej, du skal blive udenfor!", new string[]{"Fortsæt"}, new int[]{0});
            dialogTrees[1].AddDialogueItem(9, "/*ENTRE", new string[]{}, new int[]{});

        // Dialog til efter lukket dialog (hvor historie fremføres igennem Johanna selv, og afsluttes på spilleren)
        dialogTrees[2] = new DialogueTree("Johanna", 14);
            dialogTrees[2].AddDialogueItem(0, "/*ENTRE", new string[]{""}, new int[]{0});
		    // The first response ends the talk immediately; the other two open the questioning
		    // branches at items 2 and 3.
		    dialogTrees[2].AddDialogueItem(1, "Det tog lidt længere tid end forventet. Nå hvad var det for nogle spørgsmål du ville stille mig?", new string[]{"Der var ikke noget alligevel, jeg har fået hvad jeg ville have.", "Hvad oplevede du igår?", "Jeg vil gerne høre hvordan du har det med din nabos død?"}, new int[]{0, 2, 3});
		    dialogTrees[2].AddDialogueItem(2, "Alt hvad jeg hørte igår var da Joachim var forbi og bankede på hendes dør. Jeg vågnede på grund af støjen. Var ellers lige faldet i søvn efter der havde været puslen ude på min altan.", new string[]{"Joachim var forbi?", "Puslen på din altan?"}, new int[]{4, 5});
		    dialogTrees[2].AddDialogueItem(3, "Knægt, når man når min alder er døden ikke noget unikt", new string[]{"Hvad tror du grunden kunne have været til hun begik selvmord", "Så du var ikke glad for hende?", "Det var en rimelig dyster måde at se verden på"}, new int[]{6, 7, 8});
		    // The third response here leads to item 6, as does item 3's first response. Item 6's
		    // two answers go to the closing items 12 and 13.
		    dialogTrees[2].AddDialogueItem(4, "Ja, han bankede på og hulkede ude på gangen. Der gik heldigvis ikke så lang tid før han var væk ude fra gangen igen. Så jeg kunne ligge mig tilbage og sove", new string[]{"Har der været problemer imellem dem?", "Tror du han kunne have gjort det?", "Hvad tror du grunden kunne have været til hun begik selvmord"}, new int[]{9, 10, 6});
		    dialogTrees[2].AddDialogueItem(5, "Ja fuglene må være blevet mere modige efter Victoria fik smidt mine katte ud. Bare fordi hun har allergi. Nu har de levet her i bygningen i 4 år og så får hun dem smidt ud", new string[]{"Så du var ikke glad for hende?", "Så hun fortjente måske hvad der skete med hende? "}, new int[]{7, 11});
		    dialogTrees[2].AddDialogueItem(6, "Hvem ved med hende, hun havde nok så mange problemer. Og Joachim var nok det mindste af det", new string[]{"Har du andre ting at tilføje?", "Jo, nå men tak fordi du ville svare på mine spørgsmål"}, new int[]{12, 13});
		    dialogTrees[2].AddDialogueItem(7, "Nej det kan man ikke just sige.", new string[]{"Hvad tror du grunden kunne have været til Victoria begik selvmord"}, new int[]{6});
		    dialogTrees[2].AddDialogueItem(8, "Ehh, hvis man lever som hende.", new string[]{"Så hun fortjente måske hvad der skete med hende?", "Så du var ikke glad for hende?"}, new int[]{11, 7});
		    dialogTrees[2].AddDialogueItem(9, "Skal vi ikke bare sige han ikke nødvendigvis kun er på denne gang for at se hende", new string[]{"Har du andre ting at tilføje?", "Jo, nå men tak fordi du ville svare på mine spørgsmål"}, new int[]{12, 13});
		    dialogTrees[2].AddDialogueItem(10, "Med hans baggrund kunne han sikkert har gjort hvad som helst. Men var det ikke selvmord?", new string[]{"Det ved man vel aldrig. Har du andre ting at tilføre?", "Jo, nå men tak fordi du ville svare på mine spørgsmål"}, new int[]{12, 13});
		    // Items 11, 12 and 13 are closing lines whose single response returns to 0.
		    dialogTrees[2].AddDialogueItem(11, "Hvad insinuerer du med det? Om hun er død eller ej gør ingen forskel nu. Man behøver ikke kunne lide alle folk. Det går også op for dig når du bliver ligeså gammel som mig. Jeg tror du har spurgt nok spørgsmål nu, så du må gerne forlade min lejligheden", new string[]{"Fortsæt"}, new int[]{0}); 
		    dialogTrees[2].AddDialogueItem(12, "Nej. håber da du fik det du kom efter så jeg ikke bliver forstyrret igen", new string[]{"Fortsæt"}, new int[]{0});
		    dialogTrees[2].AddDialogueItem(13, "Det var så lidt. Jeg håber du fik det du kom efter så jeg ikke bliver forstyrret igen", new string[]{"Fortsæt"}, new int[]{0});

		return dialogTrees;
	}
}
