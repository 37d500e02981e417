using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Player cell: a click marks this cell and then lets the bot mark one of the cells found empty.
/// </summary>
public class ChangeSprite : MonoBehaviour
{
    // Publicly configurable sprite, which will be entered in the Inspector.
    public Sprite newSprite; // New sprite that will be set if there is no other sprite.
    public BotIgrok spriteChanger; // Reference to the BotIgrok script, assigned from the Inspector.
    /// <summary>
    /// Set in Start and read without a null check in OnMouseDown.
    /// </summary>
    private SpriteRenderer spriteRenderer; // Reference to the cell's SpriteRenderer component.

    // List to store objects with tag "pole" that have a null sprite
    public List<GameObject> polesWithMissingSprites;

    // That method is called when the script is loaded.
    private void Start()
    {
        // Get the SpriteRenderer component attached to the cell at the start of the game.
        spriteRenderer = GetComponent<SpriteRenderer>();

        // If the component is missing, log an error.
        if (spriteRenderer == null)
        {
            Debug.LogError("SpriteRenderer component not found!");
        }

        // Find all objects with the tag "pole"
        GameObject[] poles = GameObject.FindGameObjectsWithTag("pole");

        // Go through all poles and check if they have a SpriteRenderer with sprite = null
        polesWithMissingSprites = new List<GameObject>();
        foreach (GameObject pole in poles)
        {
            SpriteRenderer poleSpriteRenderer = pole.GetComponent<SpriteRenderer>();
            // Only poles whose SpriteRenderer has no sprite count as empty cells; poles without a
            // SpriteRenderer are skipped entirely.
            if (poleSpriteRenderer != null && poleSpriteRenderer.sprite == null)
            {
                polesWithMissingSprites.Add(pole); // Add to the list if the pole has sprite == null
            }
        }

        // Output results to the console (optional for debugging)
        Debug.Log("Objects with missing sprites: " + polesWithMissingSprites.Count);
    }

    // This method is called when you click on a colliding collider.
    private void OnMouseDown()
    {
        // Only an empty cell takes the player's sprite; a marked cell keeps what it shows.
        if (spriteRenderer.sprite == null)
        {
            spriteRenderer.sprite = newSprite; // Change the sprite to the new one.
        }
        else
        {
            // A click on a marked cell is no move, so the bot gets no turn for it either.
            return;
        }

        // If the BotIgrok script is specified and the array is not empty.
        if (spriteChanger != null && spriteChanger.objects != null && spriteChanger.objects.Length > 0)
        {
            // The index is drawn from polesWithMissingSprites, while spriteChanger.objects only
            // decides whether the bot moves at all.
            UpdatePolesWithMissingSprites();
            int index = GetRandomIndex();
            // -1 means no empty cell was recorded, so the bot skips its turn.
            if (index >= 0)
            {
                // The list was rebuilt just now, so it holds only the cells that are empty after the
                // player's mark.
                spriteChanger.ChangeSpriteOnPole(polesWithMissingSprites[index]);
            }
        }
    }

    // Method for updating the list of poles with a missing sprite
    public void UpdatePolesWithMissingSprites()
    {
        // Relies on Start having created the list; rebuilding from scratch keeps entries free of
        // duplicates.
        polesWithMissingSprites.Clear();

        // Find all objects with the tag "pole"
        GameObject[] poles = GameObject.FindGameObjectsWithTag("pole");

        // Go through all poles and check if they have a SpriteRenderer with sprite = null
        foreach (GameObject pole in poles)
        {
            SpriteRenderer poleSpriteRenderer = pole.GetComponent<SpriteRenderer>();
            if (poleSpriteRenderer != null && poleSpriteRenderer.sprite == null)
            {
                polesWithMissingSprites.Add(pole); // Add to the list if the SpriteRenderer has no sprite
            }
        }

        // Output results to the console (optional for debugging)
        Debug.Log("Updated objects with missing sprites: " + polesWithMissingSprites.Count);
    }

    // Method to return a random index from the list of missing objects
    public int GetRandomIndex()
    {
        // The integer Random.Range excludes its upper bound, so a count of 3 yields 0, 1 or 2.
        if (polesWithMissingSprites != null && polesWithMissingSprites.Count > 0)
        {
            // Generate a random index
            return Random.Range(0, polesWithMissingSprites.Count);
        }
        else
        {
            Debug.LogWarning("The list polesWithMissingSprites is empty! Returning -1.");
            return -1;
        }
    }
}
