using UnityEngine;

public class dm_identifier : MonoBehaviour
{
    /**
     * Just a placeholder that can identify the difficulty level.
     */
    public Texture levelStick;
    public dm_identifier()
    {
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Needs a zombie_spawner on the same GameObject, or script is null and this throws on every
    /// GUI pass.
    /// </summary>
    void OnGUI() {
      zombie_spawner script = GetComponent<zombie_spawner>();
      for (int i = 0; i < script.spawnLevel; i++) {
      }
    }
}
