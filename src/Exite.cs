/*
 * Quits the running application when its public ExitGame method is called.
 */
using UnityEngine;

public class Exite : MonoBehaviour
{
    public void ExitGame()
    {
        Application.Quit(); // ปิดเกม
    }
}
