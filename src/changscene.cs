using UnityEngine;
using UnityEngine.SceneManagement;  // สำหรับเปลี่ยนซีน

/// <summary>
/// Loads the scene by build index taken from numberScene, so the index must exist in the build
/// settings.
/// </summary>
public class changscene : MonoBehaviour
{
    public int numberScene; // Public Number Scene

   public void click2scene()
    {
        // เมื่อคลิกปุ่ม ให้เปลี่ยนไปยังซีนที่กำหนด
        SceneManager.LoadScene(numberScene);
    }
}
