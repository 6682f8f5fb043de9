/*
 * Switches a UI Image between back and front sprites and records whether the card is face up,
 * which GMananger checks on each click.
 */
using UnityEngine;
using UnityEngine.UI;

public class flip : MonoBehaviour
{
    public Sprite frontImage;   // รูปด้านหน้า
    public Sprite backImage;    // รูปด้านหลัง
    private bool isOpen = false; // ตรวจสอบว่าเปิดไพ่หรือยัง
    private Image image;         // รูปของปุ่ม

    void Awake()
    {
        // ตั้งค่าเริ่มต้นให้ไพ่แสดงด้านหลัง
        image = GetComponent<Image>();
        // Awake runs inside Instantiate before frontImage is assigned, so every new card starts
        // face down.
        CloseCard();
    }

    public void OpenCard()
    {
        // เปิดด้านหน้าไพ่
        isOpen = true;
        image.sprite = frontImage;
    }

    public void CloseCard()
    {
        // ปิดการ์ด
        isOpen = false;
        image.sprite = backImage; // แสดงภาพหลัง
    }

    public bool IsOpen()
    {
        return isOpen;
    }
}
