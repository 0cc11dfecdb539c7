using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This script is for indicating the current (not yet perfected for multiple dice) face of the dice
/// </summary>
public class DiceValueController : MonoBehaviour
{
    /// <summary>
    /// The text component
    /// </summary>
    private Text Value;

    /// <summary>
    /// This array holds all find dice objects
    /// </summary>
    private GameObject[] Dices;

    // Start is called before the first frame update
    void Start()
    {
        // Get a reference to the text component, which must be on the same gameobject as this script
        Value = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        {
            // Get all objects with the matching tag and populate the array
            Dices = GameObject.FindGameObjectsWithTag("Dice");

            // If the array is empty...
            if (Dices.Length == 0)
            {
                // ...then there are no dicen
                Value.text = "No dice";
                // ...and we can stop here
                return;
            }
            else
                // Reset the text to indicate a number
                Value.text = "Dice value:";

            // Declare a variable for the sum of the dice values
            int diceValue = 0;
            // For each entry in our dice array
            foreach (var Dice in Dices)
            {
                // Retrieve the rotation of the dice
                Vector3 diceRotation = Dice.transform.localRotation.eulerAngles;
                // An angle a hair below 360 rounds to 360: a turn less rounds it to 0
                diceRotation.x -= diceRotation.x >= 359.5f ? 360 : 0;
                diceRotation.z -= diceRotation.z >= 359.5f ? 360 : 0;

                // If the die is rotated as if the one dot is facing up
                if (Mathf.RoundToInt(diceRotation.x) == 270
                    && Mathf.RoundToInt(diceRotation.z) <= 0)
                    // Increment our dice value by one
                    diceValue += 1;

                // If the die is rotated as if the two dot is facing up
                if (Mathf.RoundToInt(diceRotation.x) <= 0
                    && Mathf.RoundToInt(diceRotation.z) == 180)
                    // Increment our dice value by two
                    diceValue += 2;

                // If the die is rotated as if the three dot is facing up
                if (Mathf.RoundToInt(diceRotation.x) <= 0
                    && Mathf.RoundToInt(diceRotation.z) == 270)
                    // Increment our dice value by three
                    diceValue += 3;

                // If the die is rotated as if the four dot is facing up
                if (Mathf.RoundToInt(diceRotation.x) <= 0
                    && Mathf.RoundToInt(diceRotation.z) == 90)
                    // Increment our dice value by four
                    diceValue += 4;

                // If the die is rotated as if the five dot is facing up
                if (Mathf.RoundToInt(diceRotation.x) <= 0
                    && Mathf.RoundToInt(diceRotation.z) <= 0)
                    // Increment our dice value by five
                    diceValue += 5;

                // If the die is rotated as if the six dot is facing up
                if (Mathf.RoundToInt(diceRotation.x) == 90
                    && Mathf.RoundToInt(diceRotation.z) <= 0)
                    // Increment our dice value by six
                    diceValue += 6;
            }

            // Refresh our text to denote the value
            Value.text = $"Dice value: {diceValue}";
        }
    }
}
