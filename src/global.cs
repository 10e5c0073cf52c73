/*
 * Sets up and judges a three-cord color matching minigame. Start picks three different slots out
 * of ten and a random ordering of red, blue and green. It moves each chosen slot's port to x -15
 * at a height equal to its slot number and writes the color into that slot's Colorthing. It then
 * reads those colors back to place the slot's text at a fixed height per color and its icon beside
 * the port. Every frame, Update reads the plugged and correct flags of the three MoveCord objects
 * and writes WON or LOST into the inherited _minigameState, which Start first sets to PLAYING.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Derives from MiniGame, whose _minigameState field is the only result this class produces. The
/// scene references below are used without null checks. Any of the ten slots can be chosen, so
/// every port, text, icon and Colorthing reference must be assigned.
/// </summary>
public class global : MiniGame {

	/// <summary>
	/// Three distinct slot numbers from 1 to 10, chosen in Start. numberone gets firstColor,
	/// numbertwo gets secondColor and numberthree gets thirdColor. Start overwrites any value set
	/// in the Inspector.
	/// </summary>
	public int numberone;
	public int numbertwo;
	public int numberthree;

	/// <summary>
	/// The ten ports, indexed by slot number 1 to 10. Only the three chosen ones are moved, to
	/// (-15, slot, -3), so the slot number doubles as the port's height. The other seven keep their
	/// scene positions.
	/// </summary>
	public Transform portOne;
	public Transform portTwo;
	public Transform portThree;
	public Transform portFour;
	public Transform portFive;
	public Transform portSix;
	public Transform portSeven;
	public Transform portEight;
	public Transform portNine;
	public Transform portTen;

	/// <summary>
	/// Color codes 1 = red, 2 = blue and anything else = green. Start draws them as a permutation
	/// of 1, 2 and 3, so the three chosen ports never share a color.
	/// </summary>
	public int firstColor;
	public int secondColor;
	public int thirdColor;

	/// <summary>
	/// Per-slot holders of a color string. Start writes "red", "blue" or "green" into the three
	/// chosen ones and later reads those same strings back to place the text. The other seven are
	/// not written, but all ten are read by the Debug.Log calls.
	/// </summary>
	public Colorthing one;
	public Colorthing two;
	public Colorthing three;
	public Colorthing four;
	public Colorthing five;
	public Colorthing six;
	public Colorthing seven;
	public Colorthing eight;
	public Colorthing nine;
	public Colorthing ten;

	/// <summary>
	/// Per-slot text transforms. A chosen slot's text is moved to x -11, z -14, at a height fixed
	/// by its color: 6 for red, 1 for blue, 3 for green. Text for unchosen slots is not moved.
	/// </summary>
	public Transform textone;
	public Transform texttwo;
	public Transform textthree;
	public Transform textfour;
	public Transform textfive;
	public Transform textsix;
	public Transform textseven;
	public Transform texteight;
	public Transform textnine;
	public Transform textten;

	/// <summary>
	/// Per-slot icon transforms. A chosen slot's icon goes to (-15, slot, -6), in line with its
	/// port at (-15, slot, -3) but at a different depth.
	/// </summary>
	public Transform Iconone;
	public Transform Icontwo;
	public Transform Iconthree;
	public Transform Iconfour;
	public Transform Iconfive;
	public Transform Iconsix;
	public Transform Iconseven;
	public Transform Iconeight;
	public Transform Iconnine;
	public Transform Iconten;

	/// <summary>
	/// The three cords whose plugged and correct flags Update reads every frame to decide the
	/// outcome.
	/// </summary>
	public MoveCord green;
	public MoveCord red;
	public MoveCord blue;

	public bool victory;
	public bool lose;

	/// <summary>
	/// Runs once before the first frame, and the order of steps matters. The slots are picked
	/// first, and the color permutation is drawn inside the numberone chain. The second and third
	/// slots then reuse secondColor and thirdColor. Only after all color strings are written does
	/// the text placement read them back.
	/// </summary>
	void Start () {
		// Marks the game as in progress. Update may replace this with WON or LOST from the first
		// frame on.
		_minigameState = MiniGame.STATE.PLAYING;
		// Random.Range with int arguments excludes the upper bound, so this yields 1 to 10, one of
		// the ten slots.
		numberone = Random.Range (1, 11);
		// Seeding numbertwo with numberone forces the loop below to run at least once.
		numbertwo = numberone;
		// Rejection sampling: the loop ends only when numbertwo differs from numberone and
		// numberthree differs from both. Example with 4 as the first slot: drawing 4, 9 repeats
		// because numbertwo equals numberone. Drawing 7, 4 resets numbertwo to 4 and repeats.
		// Drawing 7, 2 ends the loop with slots 4, 7 and 2.
		while (numbertwo == numberone) {
			numbertwo = Random.Range (1, 11);
			// numberthree is redrawn on every pass together with numbertwo, so only the pass that
			// ends the loop fixes its value.
			numberthree = Random.Range (1, 11);
			// Resetting numbertwo to numberone is how a clash on numberthree restarts the loop,
			// since the while condition tests only numbertwo.
			if (numberthree == numberone || numberthree == numbertwo) {
				numbertwo = numberone;
		}
	}
		// Exactly one of these ten branches runs, because numberone is always 1 to 10. Each branch
		// moves the matching port and draws the color permutation. The permutation is drawn only
		// here, so secondColor and thirdColor are valid only after this chain.
		if (numberone == 1) {
			// The y coordinate is the slot number itself, so slot 1 sits at height 1 and slot 10
			// at height 10.
			portOne.position = new Vector3 (-15, numberone, -3);
			// Yields 1 to 3, since the upper bound 4 is excluded.
			firstColor = Random.Range (1,4);
			secondColor = firstColor;
			// Same rejection loop as for the slots, over three values, so on exit the first,
			// second and third colors are 1, 2 and 3 in some order. Example with first 2: drawing
			// 2, 1 repeats. Drawing 3, 3 clashes and resets. Drawing 3, 1 ends the loop with blue,
			// green and red.
			while (secondColor == firstColor) {
				secondColor = Random.Range (1,4);
				thirdColor = Random.Range (1,4);
				// A clash with thirdColor resets secondColor, so the while condition forces
				// another pass.
				if (thirdColor == firstColor || thirdColor == secondColor) {
					secondColor = firstColor;
				}
			}
			// Code 1 maps to red, 2 to blue and anything else to green. The numbertwo and
			// numberthree chains below use the same mapping.
			if (firstColor == 1) {
				one.color = "red";
			} else if (firstColor == 2) {
				one.color = "blue";
			} else {
				one.color = "green";
			}
		} else if (numberone == 2){
			// Slots 2 to 10 repeat the slot 1 branch exactly and differ only in which port and
			// Colorthing they touch. A change to the color draw or the mapping must be made in all
			// ten.
			portTwo.position = new Vector3 (-15, numberone, -3);
			firstColor = Random.Range (1,4);
			secondColor = firstColor;
			while (secondColor == firstColor) {
				secondColor = Random.Range (1,4);
				thirdColor = Random.Range (1,4);
				if (thirdColor == firstColor || thirdColor == secondColor) {
					secondColor = firstColor;
				}
			}
			if (firstColor == 1) {
				two.color = "red";
			} else if (firstColor == 2) {
				two.color = "blue";
			} else {
				two.color = "green";
			}
		} else if (numberone == 3){
			portThree.position = new Vector3 (-15, numberone, -3);
		firstColor = Random.Range (1,4);
		secondColor = firstColor;
		while (secondColor == firstColor) {
			secondColor = Random.Range (1,4);
			thirdColor = Random.Range (1,4);
			if (thirdColor == firstColor || thirdColor == secondColor) {
				secondColor = firstColor;
			}
		}
		if (firstColor == 1) {
			three.color = "red";
		} else if (firstColor == 2) {
			three.color = "blue";
		} else {
			three.color = "green";
		}
		} else if (numberone == 4){
			portFour.position = new Vector3 (-15, numberone, -3);
			firstColor = Random.Range (1,4);
			secondColor = firstColor;
			while (secondColor == firstColor) {
				secondColor = Random.Range (1,4);
				thirdColor = Random.Range (1,4);
				if (thirdColor == firstColor || thirdColor == secondColor) {
					secondColor = firstColor;
				}
			}
			if (firstColor == 1) {
				four.color = "red";
			} else if (firstColor == 2) {
				four.color = "blue";
			} else {
				four.color = "green";
			}
		} else if (numberone == 5){
			portFive.position = new Vector3 (-15, numberone, -3);
			firstColor = Random.Range (1,4);
			secondColor = firstColor;
			while (secondColor == firstColor) {
				secondColor = Random.Range (1,4);
				thirdColor = Random.Range (1,4);
				if (thirdColor == firstColor || thirdColor == secondColor) {
					secondColor = firstColor;
				}
			}
			if (firstColor == 1) {
				five.color = "red";
			} else if (firstColor == 2) {
				five.color = "blue";
			} else {
				five.color = "green";
			}
		} else if (numberone == 6){
			portSix.position = new Vector3 (-15, numberone, -3);
			firstColor = Random.Range (1,4);
			secondColor = firstColor;
			while (secondColor == firstColor) {
				secondColor = Random.Range (1,4);
				thirdColor = Random.Range (1,4);
				if (thirdColor == firstColor || thirdColor == secondColor) {
					secondColor = firstColor;
				}
			}
			if (firstColor == 1) {
				six.color = "red";
			} else if (firstColor == 2) {
				six.color = "blue";
			} else {
				six.color = "green";
			}
		} else if (numberone == 7){
			portSeven.position = new Vector3 (-15, numberone, -3);
			firstColor = Random.Range (1,4);
			secondColor = firstColor;
			while (secondColor == firstColor) {
				secondColor = Random.Range (1,4);
				thirdColor = Random.Range (1,4);
				if (thirdColor == firstColor || thirdColor == secondColor) {
					secondColor = firstColor;
				}
			}
			if (firstColor == 1) {
				seven.color = "red";
			} else if (firstColor == 2) {
				seven.color = "blue";
			} else {
				seven.color = "green";
			}
		} else if (numberone == 8){
			portEight.position = new Vector3 (-15, numberone, -3);
			firstColor = Random.Range (1,4);
			secondColor = firstColor;
			while (secondColor == firstColor) {
				secondColor = Random.Range (1,4);
				thirdColor = Random.Range (1,4);
				if (thirdColor == firstColor || thirdColor == secondColor) {
					secondColor = firstColor;
				}
			}
			if (firstColor == 1) {
				eight.color = "red";
			} else if (firstColor == 2) {
				eight.color = "blue";
			} else {
				eight.color = "green";
			}
		} else if (numberone == 9){
			portNine.position = new Vector3 (-15, numberone, -3);
			firstColor = Random.Range (1,4);
			secondColor = firstColor;
			while (secondColor == firstColor) {
				secondColor = Random.Range (1,4);
				thirdColor = Random.Range (1,4);
				if (thirdColor == firstColor || thirdColor == secondColor) {
					secondColor = firstColor;
				}
			}
			if (firstColor == 1) {
				nine.color = "red";
			} else if (firstColor == 2) {
				nine.color = "blue";
			} else {
				nine.color = "green";
			}
		} else if (numberone == 10){
			// Slot 10 is the last case. No value outside 1 to 10 can occur, so the chain needs no
			// final else.
			portTen.position = new Vector3 (-15, numberone, -3);
			firstColor = Random.Range (1,4);
			secondColor = firstColor;
			while (secondColor == firstColor) {
				secondColor = Random.Range (1,4);
				thirdColor = Random.Range (1,4);
				if (thirdColor == firstColor || thirdColor == secondColor) {
					secondColor = firstColor;
				}
			}
			if (firstColor == 1) {
				ten.color = "red";
			} else if (firstColor == 2) {
				ten.color = "blue";
			} else {
				ten.color = "green";
			}
		}
		// Second chosen slot: its port is moved the same way and it gets secondColor. numbertwo
		// never equals numberone, so this never overwrites the first slot's port or color.
		if (numbertwo == 1) {
			portOne.position = new Vector3 (-15, numbertwo, -3);
			// secondColor is 1, 2 or 3 here because the permutation was drawn in the numberone
			// chain above.
			if (secondColor == 1) {
				one.color = "red";
			} else if (secondColor == 2) {
				one.color = "blue";
			} else {
				one.color = "green";
			}
		} else if (numbertwo == 2){
			portTwo.position = new Vector3 (-15, numbertwo, -3);
			if (secondColor == 1) {
				two.color = "red";
			} else if (secondColor == 2) {
				two.color = "blue";
			} else {
				two.color = "green";
			}
		} else if (numbertwo == 3){
			portThree.position = new Vector3 (-15, numbertwo, -3);
			if (secondColor == 1) {
				three.color = "red";
			} else if (secondColor == 2) {
				three.color = "blue";
			} else {
				three.color = "green";
			}
		} else if (numbertwo == 4){
			portFour.position = new Vector3 (-15, numbertwo, -3);
			if (secondColor == 1) {
				four.color = "red";
			} else if (secondColor == 2) {
				four.color = "blue";
			} else {
				four.color = "green";
			}
		} else if (numbertwo == 5){
			portFive.position = new Vector3 (-15, numbertwo, -3);
			if (secondColor == 1) {
				five.color = "red";
			} else if (secondColor == 2) {
				five.color = "blue";
			} else {
				five.color = "green";
			}
		} else if (numbertwo == 6){
			portSix.position = new Vector3 (-15, numbertwo, -3);
			if (secondColor == 1) {
				six.color = "red";
			} else if (secondColor == 2) {
				six.color = "blue";
			} else {
				six.color = "green";
			}
		} else if (numbertwo == 7){
			portSeven.position = new Vector3 (-15, numbertwo, -3);
			if (secondColor == 1) {
				seven.color = "red";
			} else if (secondColor == 2) {
				seven.color = "blue";
			} else {
				seven.color = "green";
			}
		} else if (numbertwo == 8){
			portEight.position = new Vector3 (-15, numbertwo, -3);
			if (secondColor == 1) {
				eight.color = "red";
			} else if (secondColor == 2) {
				eight.color = "blue";
			} else {
				eight.color = "green";
			}
		} else if (numbertwo == 9){
			portNine.position = new Vector3 (-15, numbertwo, -3);
			if (secondColor == 1) {
				nine.color = "red";
			} else if (secondColor == 2) {
				nine.color = "blue";
			} else {
				nine.color = "green";
			}
		} else if (numbertwo == 10){
			portTen.position = new Vector3 (-15, numbertwo, -3);
			if (secondColor == 1) {
				ten.color = "red";
			} else if (secondColor == 2) {
				ten.color = "blue";
			} else {
				ten.color = "green";
			}
		}
		// Third chosen slot, distinct from the other two, gets thirdColor. After this, the three
		// chosen Colorthings hold three different color strings.
		if (numberthree == 1) {
			portOne.position = new Vector3 (-15, numberthree, -3);
			if (thirdColor == 1) {
				one.color = "red";
			} else if (thirdColor == 2) {
				one.color = "blue";
			} else {
				one.color = "green";
			}
		} else if (numberthree == 2){
			portTwo.position = new Vector3 (-15, numberthree, -3);
			if (thirdColor == 1) {
				two.color = "red";
			} else if (thirdColor == 2) {
				two.color = "blue";
			} else {
				two.color = "green";
			}
		} else if (numberthree == 3){
			portThree.position = new Vector3 (-15, numberthree, -3);
			if (thirdColor == 1) {
				three.color = "red";
			} else if (thirdColor == 2) {
				three.color = "blue";
			} else {
				three.color = "green";
			}
		} else if (numberthree == 4){
			portFour.position = new Vector3 (-15, numberthree, -3);
			if (thirdColor == 1) {
				four.color = "red";
			} else if (thirdColor == 2) {
				four.color = "blue";
			} else {
				four.color = "green";
			}
		} else if (numberthree == 5){
			portFive.position = new Vector3 (-15, numberthree, -3);
			if (thirdColor == 1) {
				five.color = "red";
			} else if (thirdColor == 2) {
				five.color = "blue";
			} else {
				five.color = "green";
			}
		} else if (numberthree == 6){
			portSix.position = new Vector3 (-15, numberthree, -3);
			if (thirdColor == 1) {
				six.color = "red";
			} else if (thirdColor == 2) {
				six.color = "blue";
			} else {
				six.color = "green";
			}
		} else if (numberthree == 7){
			portSeven.position = new Vector3 (-15, numberthree, -3);
			if (thirdColor == 1) {
				seven.color = "red";
			} else if (thirdColor == 2) {
				seven.color = "blue";
			} else {
				seven.color = "green";
			}
		} else if (numberthree == 8){
			portEight.position = new Vector3 (-15, numberthree, -3);
			if (thirdColor == 1) {
				eight.color = "red";
			} else if (thirdColor == 2) {
				eight.color = "blue";
			} else {
				eight.color = "green";
			}
		} else if (numberthree == 9){
			portNine.position = new Vector3 (-15, numberthree, -3);
			if (thirdColor == 1) {
				nine.color = "red";
			} else if (thirdColor == 2) {
				nine.color = "blue";
			} else {
				nine.color = "green";
			}
		} else if (numberthree == 10){
			portTen.position = new Vector3 (-15, numberthree, -3);
			if (thirdColor == 1) {
				ten.color = "red";
			} else if (thirdColor == 2) {
				ten.color = "blue";
			} else {
				ten.color = "green";
			}
		}

		// Logs the chosen slots and colors to the Unity console. one.color, two.color and
		// three.color belong to slots 1 to 3, not to numberone, numbertwo and numberthree. A
		// logged color therefore matches the number before it only when that number equals its
		// slot.
		Debug.Log (numberone);
		Debug.Log (one.color);
		Debug.Log (numbertwo);
		Debug.Log (two.color);
		Debug.Log (numberthree);
		Debug.Log (three.color);
		// The other seven slots are logged too, so every Colorthing reference is read here.
		Debug.Log (four.color);
		Debug.Log (five.color);
		Debug.Log (six.color);
		Debug.Log (seven.color);
		Debug.Log (eight.color);
		Debug.Log (nine.color);
		Debug.Log (ten.color);

		// Second pass, run after all colors are set: for each chosen slot, it reads the color
		// string back and places that slot's text and icon. Example: slot 4 holding green gives
		// textfour at (-11, 3, -14) and Iconfour at (-15, 4, -6).
		if (numberone == 1) {
			if (one.color == "red") {
				// Red text sits highest at y 6, green at y 3 and blue at y 1. All thirty
				// placements below use these same heights.
				textone.position = new Vector3 (-11, 6, -14);
				// The icon takes the same x and y as the port; only the depth changes, from -3 to
				// -6.
				Iconone.position = new Vector3 (-15, numberone, -6);
			} else if (one.color == "blue") {
				textone.position = new Vector3 (-11, 1, -14);
				Iconone.position = new Vector3 (-15, numberone, -6);
			} else {
				// Any string other than red or blue lands here, so it is placed at the green
				// height.
				textone.position = new Vector3 (-11, 3, -14);
				Iconone.position = new Vector3 (-15, numberone, -6);
			}
		} else if (numberone == 2) {
			if (two.color == "red") {
				texttwo.position = new Vector3 (-11, 6, -14);
				Icontwo.position = new Vector3 (-15, numberone, -6);
			} else if (two.color == "blue") {
				texttwo.position = new Vector3 (-11, 1, -14);
				Icontwo.position = new Vector3 (-15, numberone, -6);
			} else {
				texttwo.position = new Vector3 (-11, 3, -14);
				Icontwo.position = new Vector3 (-15, numberone, -6);
			}
		} else if (numberone == 3) {
			if (three.color == "red") {
				textthree.position = new Vector3 (-11, 6, -14);
				Iconthree.position = new Vector3 (-15, numberone, -6);
			} else if (three.color == "blue") {
				textthree.position = new Vector3 (-11, 1, -14);
				Iconthree.position = new Vector3 (-15, numberone, -6);
			} else {
				textthree.position = new Vector3 (-11, 3, -14);
				Iconthree.position = new Vector3 (-15, numberone, -6);
			}
		} else if (numberone == 4) {
			if (four.color == "red") {
				textfour.position = new Vector3 (-11, 6, -14);
				Iconfour.position = new Vector3 (-15, numberone, -6);
			} else if (four.color == "blue") {
				textfour.position = new Vector3 (-11, 1, -14);
				Iconfour.position = new Vector3 (-15, numberone, -6);
			} else {
				textfour.position = new Vector3 (-11, 3, -14);
				Iconfour.position = new Vector3 (-15, numberone, -6);
			}
		} else if (numberone == 5) {
			if (five.color == "red") {
				textfive.position = new Vector3 (-11, 6, -14);
				Iconfive.position = new Vector3 (-15, numberone, -6);
			} else if (five.color == "blue") {
				textfive.position = new Vector3 (-11, 1, -14);
				Iconfive.position = new Vector3 (-15, numberone, -6);
			} else {
				textfive.position = new Vector3 (-11, 3, -14);
				Iconfive.position = new Vector3 (-15, numberone, -6);
			}
		} else if (numberone == 6) {
			if (six.color == "red") {
				textsix.position = new Vector3 (-11, 6, -14);
				Iconsix.position = new Vector3 (-15, numberone, -6);
			} else if (six.color == "blue") {
				textsix.position = new Vector3 (-11, 1, -14);
				Iconsix.position = new Vector3 (-15, numberone, -6);
			} else {
				textsix.position = new Vector3 (-11, 3, -14);
				Iconsix.position = new Vector3 (-15, numberone, -6);
			}
		} else if (numberone == 7) {
			if (seven.color == "red") {
				textseven.position = new Vector3 (-11, 6, -14);
				Iconseven.position = new Vector3 (-15, numberone, -6);
			} else if (seven.color == "blue") {
				textseven.position = new Vector3 (-11, 1, -14);
				Iconseven.position = new Vector3 (-15, numberone, -6);
			} else {
				textseven.position = new Vector3 (-11, 3, -14);
				Iconseven.position = new Vector3 (-15, numberone, -6);
			}
		} else if (numberone == 8) {
			if (eight.color == "red") {
				texteight.position = new Vector3 (-11, 6, -14);
				Iconeight.position = new Vector3 (-15, numberone, -6);
			} else if (eight.color == "blue") {
				texteight.position = new Vector3 (-11, 1, -14);
				Iconeight.position = new Vector3 (-15, numberone, -6);
			} else {
				texteight.position = new Vector3 (-11, 3, -14);
				Iconeight.position = new Vector3 (-15, numberone, -6);
			}
		} else if (numberone == 9) {
			if (nine.color == "red") {
				textnine.position = new Vector3 (-11, 6, -14);
				Iconnine.position = new Vector3 (-15, numberone, -6);
			} else if (nine.color == "blue") {
				textnine.position = new Vector3 (-11, 1, -14);
				Iconnine.position = new Vector3 (-15, numberone, -6);
			} else {
				textnine.position = new Vector3 (-11, 3, -14);
				Iconnine.position = new Vector3 (-15, numberone, -6);
			}
		} else {
			// This final else stands for slot 10. It is reached only when numberone is 10, since
			// numberone is always 1 to 10.
			if (ten.color == "red") {
				textten.position = new Vector3 (-11, 6, -14);
				Iconten.position = new Vector3 (-15, numberone, -6);
			} else if (ten.color == "blue") {
				textten.position = new Vector3 (-11, 1, -14);
				Iconten.position = new Vector3 (-15, numberone, -6);
			} else {
				textten.position = new Vector3 (-11, 3, -14);
				Iconten.position = new Vector3 (-15, numberone, -6);
			}
		}
		// Same placement for the second slot, using numbertwo for the icon height. The slots are
		// distinct, so this never moves the first slot's text or icon.
		if (numbertwo == 1) {
			if (one.color == "red") {
				textone.position = new Vector3 (-11, 6, -14);
				Iconone.position = new Vector3 (-15, numbertwo, -6);
			} else if (one.color == "blue") {
				textone.position = new Vector3 (-11, 1, -14);
				Iconone.position = new Vector3 (-15, numbertwo, -6);
			} else {
				textone.position = new Vector3 (-11, 3, -14);
				Iconone.position = new Vector3 (-15, numbertwo, -6);
			}
		} else if (numbertwo == 2) {
			if (two.color == "red") {
				texttwo.position = new Vector3 (-11, 6, -14);
				Icontwo.position = new Vector3 (-15, numbertwo, -6);
			} else if (two.color == "blue") {
				texttwo.position = new Vector3 (-11, 1, -14);
				Icontwo.position = new Vector3 (-15, numbertwo, -6);
			} else {
				texttwo.position = new Vector3 (-11, 3, -14);
				Icontwo.position = new Vector3 (-15, numbertwo, -6);
			}
		} else if (numbertwo == 3) {
			if (three.color == "red") {
				textthree.position = new Vector3 (-11, 6, -14);
				Iconthree.position = new Vector3 (-15, numbertwo, -6);
			} else if (three.color == "blue") {
				textthree.position = new Vector3 (-11, 1, -14);
				Iconthree.position = new Vector3 (-15, numbertwo, -6);
			} else {
				textthree.position = new Vector3 (-11, 3, -14);
				Iconthree.position = new Vector3 (-15, numbertwo, -6);
			}
		} else if (numbertwo == 4) {
			if (four.color == "red") {
				textfour.position = new Vector3 (-11, 6, -14);
				Iconfour.position = new Vector3 (-15, numbertwo, -6);
			} else if (four.color == "blue") {
				textfour.position = new Vector3 (-11, 1, -14);
				Iconfour.position = new Vector3 (-15, numbertwo, -6);
			} else {
				textfour.position = new Vector3 (-11, 3, -14);
				Iconfour.position = new Vector3 (-15, numbertwo, -6);
			}
		} else if (numbertwo == 5) {
			if (five.color == "red") {
				textfive.position = new Vector3 (-11, 6, -14);
				Iconfive.position = new Vector3 (-15, numbertwo, -6);
			} else if (five.color == "blue") {
				textfive.position = new Vector3 (-11, 1, -14);
				Iconfive.position = new Vector3 (-15, numbertwo, -6);
			} else {
				textfive.position = new Vector3 (-11, 3, -14);
				Iconfive.position = new Vector3 (-15, numbertwo, -6);
			}
		} else if (numbertwo == 6) {
			if (six.color == "red") {
				textsix.position = new Vector3 (-11, 6, -14);
				Iconsix.position = new Vector3 (-15, numbertwo, -6);
			} else if (six.color == "blue") {
				textsix.position = new Vector3 (-11, 1, -14);
				Iconsix.position = new Vector3 (-15, numbertwo, -6);
			} else {
				textsix.position = new Vector3 (-11, 3, -14);
				Iconsix.position = new Vector3 (-15, numbertwo, -6);
			}
		} else if (numbertwo == 7) {
			if (seven.color == "red") {
				textseven.position = new Vector3 (-11, 6, -14);
				Iconseven.position = new Vector3 (-15, numbertwo, -6);
			} else if (seven.color == "blue") {
				textseven.position = new Vector3 (-11, 1, -14);
				Iconseven.position = new Vector3 (-15, numbertwo, -6);
			} else {
				textseven.position = new Vector3 (-11, 3, -14);
				Iconseven.position = new Vector3 (-15, numbertwo, -6);
			}
		} else if (numbertwo == 8) {
			if (eight.color == "red") {
				texteight.position = new Vector3 (-11, 6, -14);
				Iconeight.position = new Vector3 (-15, numbertwo, -6);
			} else if (eight.color == "blue") {
				texteight.position = new Vector3 (-11, 1, -14);
				Iconeight.position = new Vector3 (-15, numbertwo, -6);
			} else {
				texteight.position = new Vector3 (-11, 3, -14);
				Iconeight.position = new Vector3 (-15, numbertwo, -6);
			}
		} else if (numbertwo == 9) {
			if (nine.color == "red") {
				textnine.position = new Vector3 (-11, 6, -14);
				Iconnine.position = new Vector3 (-15, numbertwo, -6);
			} else if (nine.color == "blue") {
				textnine.position = new Vector3 (-11, 1, -14);
				Iconnine.position = new Vector3 (-15, numbertwo, -6);
			} else {
				textnine.position = new Vector3 (-11, 3, -14);
				Iconnine.position = new Vector3 (-15, numbertwo, -6);
			}
		} else {
			// Reached only when numbertwo is 10.
			if (ten.color == "red") {
				textten.position = new Vector3 (-11, 6, -14);
				Iconten.position = new Vector3 (-15, numbertwo, -6);
			} else if (ten.color == "blue") {
				textten.position = new Vector3 (-11, 1, -14);
				Iconten.position = new Vector3 (-15, numbertwo, -6);
			} else {
				textten.position = new Vector3 (-11, 3, -14);
				Iconten.position = new Vector3 (-15, numbertwo, -6);
			}
		}
		// Same placement for the third slot. Afterwards exactly three text and three icon
		// transforms have moved, one per chosen slot. Each color height is used once, because the
		// colors are a permutation.
		if (numberthree == 1) {
			if (one.color == "red") {
				textone.position = new Vector3 (-11, 6, -14);
				Iconone.position = new Vector3 (-15, numberthree, -6);
			} else if (one.color == "blue") {
				textone.position = new Vector3 (-11, 1, -14);
				Iconone.position = new Vector3 (-15, numberthree, -6);
			} else {
				textone.position = new Vector3 (-11, 3, -14);
				Iconone.position = new Vector3 (-15, numberthree, -6);
			}
		} else if (numberthree == 2) {
			if (two.color == "red") {
				texttwo.position = new Vector3 (-11, 6, -14);
				Icontwo.position = new Vector3 (-15, numberthree, -6);
			} else if (two.color == "blue") {
				texttwo.position = new Vector3 (-11, 1, -14);
				Icontwo.position = new Vector3 (-15, numberthree, -6);
			} else {
				texttwo.position = new Vector3 (-11, 3, -14);
				Icontwo.position = new Vector3 (-15, numberthree, -6);
			}
		} else if (numberthree == 3) {
			if (three.color == "red") {
				textthree.position = new Vector3 (-11, 6, -14);
				Iconthree.position = new Vector3 (-15, numberthree, -6);
			} else if (three.color == "blue") {
				textthree.position = new Vector3 (-11, 1, -14);
				Iconthree.position = new Vector3 (-15, numberthree, -6);
			} else {
				textthree.position = new Vector3 (-11, 3, -14);
				Iconthree.position = new Vector3 (-15, numberthree, -6);
			}
		} else if (numberthree == 4) {
			if (four.color == "red") {
				textfour.position = new Vector3 (-11, 6, -14);
				Iconfour.position = new Vector3 (-15, numberthree, -6);
			} else if (four.color == "blue") {
				textfour.position = new Vector3 (-11, 1, -14);
				Iconfour.position = new Vector3 (-15, numberthree, -6);
			} else {
				textfour.position = new Vector3 (-11, 3, -14);
				Iconfour.position = new Vector3 (-15, numberthree, -6);
			}
		} else if (numberthree == 5) {
			if (five.color == "red") {
				textfive.position = new Vector3 (-11, 6, -14);
				Iconfive.position = new Vector3 (-15, numberthree, -6);
			} else if (five.color == "blue") {
				textfive.position = new Vector3 (-11, 1, -14);
				Iconfive.position = new Vector3 (-15, numberthree, -6);
			} else {
				textfive.position = new Vector3 (-11, 3, -14);
				Iconfive.position = new Vector3 (-15, numberthree, -6);
			}
		} else if (numberthree == 6) {
			if (six.color == "red") {
				textsix.position = new Vector3 (-11, 6, -14);
				Iconsix.position = new Vector3 (-15, numberthree, -6);
			} else if (six.color == "blue") {
				textsix.position = new Vector3 (-11, 1, -14);
				Iconsix.position = new Vector3 (-15, numberthree, -6);
			} else {
				textsix.position = new Vector3 (-11, 3, -14);
				Iconsix.position = new Vector3 (-15, numberthree, -6);
			}
		} else if (numberthree == 7) {
			if (seven.color == "red") {
				textseven.position = new Vector3 (-11, 6, -14);
				Iconseven.position = new Vector3 (-15, numberthree, -6);
			} else if (seven.color == "blue") {
				textseven.position = new Vector3 (-11, 1, -14);
				Iconseven.position = new Vector3 (-15, numberthree, -6);
			} else {
				textseven.position = new Vector3 (-11, 3, -14);
				Iconseven.position = new Vector3 (-15, numberthree, -6);
			}
		} else if (numberthree == 8) {
			if (eight.color == "red") {
				texteight.position = new Vector3 (-11, 6, -14);
				Iconeight.position = new Vector3 (-15, numberthree, -6);
			} else if (eight.color == "blue") {
				texteight.position = new Vector3 (-11, 1, -14);
				Iconeight.position = new Vector3 (-15, numberthree, -6);
			} else {
				texteight.position = new Vector3 (-11, 3, -14);
				Iconeight.position = new Vector3 (-15, numberthree, -6);
			}
		} else if (numberthree == 9) {
			if (nine.color == "red") {
				textnine.position = new Vector3 (-11, 6, -14);
				Iconnine.position = new Vector3 (-15, numberthree, -6);
			} else if (nine.color == "blue") {
				textnine.position = new Vector3 (-11, 1, -14);
				Iconnine.position = new Vector3 (-15, numberthree, -6);
			} else {
				textnine.position = new Vector3 (-11, 3, -14);
				Iconnine.position = new Vector3 (-15, numberthree, -6);
			}
		} else {
			// Reached only when numberthree is 10.
			if (ten.color == "red") {
				textten.position = new Vector3 (-11, 6, -14);
				Iconten.position = new Vector3 (-15, numberthree, -6);
			} else if (ten.color == "blue") {
				textten.position = new Vector3 (-11, 1, -14);
				Iconten.position = new Vector3 (-15, numberthree, -6);
			} else {
				textten.position = new Vector3 (-11, 3, -14);
				Iconten.position = new Vector3 (-15, numberthree, -6);
			}
		}

	}

	/// <summary>
	/// Runs every frame and decides the result from the three cords' flags alone. It never reads
	/// the slot or color fields that Start chose.
	/// </summary>
	void Update ()
	{
		// Once all three cords report plugged, the game is decided: WON only if all three are also
		// correct, otherwise LOST.
		if (green.plugged && red.plugged && blue.plugged) {
			if (green.correct && red.correct && blue.correct) {
				// This is re-evaluated every frame, so the state can still change if a cord's
				// flags change later.
				_minigameState = MiniGame.STATE.WON;
			} else {
				// One wrong cord among the three plugged ones is enough to lose.
				_minigameState = MiniGame.STATE.LOST;
		}
		} else if (!green.correct || !red.correct || !blue.correct) {
			// While any cord is unplugged, the state becomes LOST if any of the three reports
			// correct as false. The state is left unchanged only when every cord reports correct,
			// plugged or not.
			_minigameState = MiniGame.STATE.LOST;
		}
	}
}
