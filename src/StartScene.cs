using UnityEngine;

/// <summary>
/// Clears the board when the scene starts.
/// </summary>
public class StartScene : MonoBehaviour
{
    // Metod Start(), který se zavolá, když se skript nahraje
    void Start()
    {
        // Runs once per scene load, so every round begins with all cells empty.
        delObj();
    }

    // Metod pro odstranění spriteRendereru u objektů s tagem "pole"
    public void delObj()
    {
        // Najít všechny objekty s tagem "pole"
        GameObject[] poles = GameObject.FindGameObjectsWithTag("pole");

        // Projít všechny objekty a odstranit spriteRenderer, pokud existuje
        foreach (GameObject pole in poles)
        {
            SpriteRenderer spriteRenderer = pole.GetComponent<SpriteRenderer>();
            if (spriteRenderer != null)
            {
                // The component is kept so the other scripts can treat a null sprite as an empty
                // cell.
                spriteRenderer.sprite = null; // Nastavení sprite na null místo úplného smazání komponenty
            }
            else
            {
                // Such a pole is left unchanged.
                Debug.LogWarning("SpriteRenderer not found on object with tag 'pole': " + pole.name);
            }
        }
    }
}
