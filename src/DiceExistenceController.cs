using System.Linq;
using UnityEngine;

/// <summary>
/// This script is for creating and destroying dice prefabs in the scene
/// </summary>
public class DiceExistenceController : MonoBehaviour
{
    /// <summary>
    /// The (you guessed it) dice prefab
    /// </summary>
    [SerializeField] private GameObject DicePrefab;

    /// <summary>
    /// This Update function checks every game frame for certain key presses, and performed certain actions
    /// </summary>
    void Update()
    {
        // If the escape key is pressed ...
        if (Input.GetKeyUp(KeyCode.Escape))
            //...then quit the application
            Application.Quit();

        // If the plus key is pressed...
        // ...(Either at the top of the keyboard or on the number pad)
        if (Input.GetKeyUp(KeyCode.Plus)
            || Input.GetKeyUp(KeyCode.KeypadPlus))
            // ...then instantiate (create) the dice prefab
            Instantiate(DicePrefab);

        // If the minus key is pressed...
        // ...(Either at the top of the keyboard or on the number pad)
        if (Input.GetKeyUp(KeyCode.Minus)
            || Input.GetKeyUp(KeyCode.KeypadMinus))
            // ...then destroy the first <insert dice reference here>
            Destroy
            (
                // Create an array of all the objects in the scene
                FindObjectsByType<GameObject>(FindObjectsSortMode.None)
                    // Filter the array to only leave our dice objects
                    .Where(dice => dice.tag.Equals("Dice"))
                    // And grab the first one, if any
                    .FirstOrDefault());
    }
}
