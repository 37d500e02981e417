using UnityEngine;

/// <summary>
/// Picks a random cell from its array and paints a given cell with the bot's sprite.
/// </summary>
public class BotIgrok : MonoBehaviour
{
    public GameObject[] objects;
    public Sprite spriteOfBot;

    // Function to return a random object from the array
    public GameObject GetRandomObject(GameObject[] newObjects = null)
    {
        // If new objects are passed as an argument, replace the existing ones with them.
        if (newObjects != null && newObjects.Length > 0)
        {
            // A non-empty argument replaces the stored array for all later calls too; a null or
            // empty argument keeps the current one.
            objects = newObjects;
        }

        // Check if the array is not empty
        if (objects == null || objects.Length == 0)
        {
            Debug.LogWarning("No objects assigned in the array!");
            // Callers get null when there is nothing to choose from and must handle it.
            return null;
        }

        // Generate a random index within the array size
        int randomIndex = Random.Range(0, objects.Length);

        // Return the randomly selected object
        return objects[randomIndex];
    }

    // Function to change the sprite on a pole to the bot's sprite
    public void ChangeSpriteOnPole(GameObject pole)
    {
        // Find the SpriteRenderer component on the pole
        SpriteRenderer poleRenderer = pole.GetComponent<SpriteRenderer>();
        
        // If the SpriteRenderer component is found, change its sprite to spriteOfBot
        if (poleRenderer != null)
        {
            // Overwrites any sprite the pole already shows, so the caller must pass an empty cell.
            poleRenderer.sprite = spriteOfBot;
        }
        else
        {
            Debug.LogWarning("Object with tag 'pole' does not have a SpriteRenderer component!");
        }
    }
}
