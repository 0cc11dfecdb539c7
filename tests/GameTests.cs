using UnityEngine;
using Xunit;

/// <summary>
/// Plays the game in the program's scene, with the stand-in's frames and keys
/// </summary>
public class GameTests
{
    [Fact]
    public void PlusAddsADieAndMinusTakesOneAway()
    {
        Program.LoadScene();
        Program.Type("Plus");
        Assert.Single(GameObject.FindGameObjectsWithTag("Dice"));
        Program.Type("Minus");
        Assert.Empty(GameObject.FindGameObjectsWithTag("Dice"));
        // Minus with no dice removes nothing
        Assert.Equal("No dice", Program.Type("Minus"));
    }

    [Fact]
    public void EscapeQuits()
    {
        Program.LoadScene();
        var quit = false;
        Application.quitting += () => quit = true;
        Program.Type("Escape");
        Assert.True(quit);
    }

    [Fact]
    public void TheTextSumsTheFacesUp()
    {
        var text = Program.LoadScene();
        // Dice lying at the x and z angles of the faces 1 to 6
        foreach (var (x, z) in new[] { (270, 0), (0, 180), (0, 270), (0, 90), (0, 0), (90, 0) })
        {
            Program.Type("Plus");
            GameObject.FindGameObjectsWithTag("Dice")[^1].transform.localRotation = Quaternion.Euler(x, 0, z);
        }
        // And a 5 whose angles are a hair below 360
        new GameObject { tag = "Dice" }.transform.localRotation = Quaternion.Euler(359.9f, 0, 359.9f);
        Scene.Frame();
        Assert.Equal("Dice value: 26", text.text);
    }

    [Fact]
    public void SpaceRollsADieThatRestsOnTheGround()
    {
        Program.LoadScene();
        Program.Type("Plus");
        var die = GameObject.FindGameObjectsWithTag("Dice")[0].GetComponent<Rigidbody>();
        Scene.Frame(down: KeyCode.Space);
        Assert.Equal(10, die.velocity.y);
        Assert.NotEqual(default, die.angularVelocity);
        // Space again in the air adds nothing
        Scene.Frame(down: KeyCode.Space);
        Assert.True(die.velocity.y < 10);
        // Landed, it lies flat with one face up
        Assert.Matches("^Dice value: [1-6]$", Program.Type("Space"));
    }
}
