/*
 * Builds a memory-matching board under grid with two cards per sprite in shuffled order, and wires
 * each card's Button to OnCardClick. At most two cards can be open and unmatched at once. A
 * delayed CheckMatch closes mismatched pairs, and ResetGame rebuilds the whole board.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class GMananger : MonoBehaviour
{
    public GameObject cardPrefab;
    public Sprite[] images;
    public Transform grid;

    /// <summary>
    /// Holds zero to two cards; CheckMatch reads both entries and then empties the list.
    /// </summary>
    private List<flip> openCards = new List<flip>(); // การ์ดที่กำลังเปิดอยู่

    void Start()
    {
        // สร้างการ์ดเมื่อเริ่มเกม
        CreateCards();
    }

    void CreateCards()
    {
        List<Sprite> cardImages = new List<Sprite>();

        // เพิ่มภาพของการ์ดแต่ละภาพ 2 ครั้ง เพื่อให้มั่นคงว่าจะเป็นคู่
        for (int i = 0; i < images.Length; i++)
        {
            cardImages.Add(images[i]);
            cardImages.Add(images[i]);
        }

        // สับเปลี่ยนการ์ด
        Shuffle(cardImages);

        // สร้างการ์ด
        foreach (Sprite image in cardImages)
        {
            GameObject cardObject = Instantiate(cardPrefab, grid);
            flip card = cardObject.GetComponent<flip>();
            card.frontImage = image;

            // เพิ่มฟังก์ชันคลิก
            card.GetComponent<Button>().onClick.AddListener(() => OnCardClick(card));
        }
    }

    void Shuffle(List<Sprite> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            Sprite temp = list[i];
            // Random.Range with int arguments excludes its max, so each slot i swaps with an index
            // from i to Count-1, giving a Fisher–Yates shuffle.
            int randomIndex = Random.Range(i, list.Count);
            list[i] = list[randomIndex];
            list[randomIndex] = temp;
        }
    }

    /// <summary>
    /// Rejecting an open card stops a card pairing with itself, and the count check blocks a third
    /// card until CheckMatch runs.
    /// </summary>
    void OnCardClick(flip card)
    {
        // เปิดการ์ดที่คลิก
        if (card.IsOpen() || openCards.Count >= 2) return;

        card.OpenCard();
        openCards.Add(card);

        // เมื่อเปิดการ์ดถึง 2 ใบ ให้ตรวจสอบว่าตรงกันหรือไม่
        if (openCards.Count == 2)
        {
            Invoke("CheckMatch", 1f); // ตรวจสอบหลังการ์ดเปิด 1 วินาที
        }
    }

    void CheckMatch()
    {
        // Sprites are compared by reference, so a matched pair simply stays open.
        if (openCards[0].frontImage != openCards[1].frontImage)
        {
            // ถ้าไม่ตรงกัน ให้ปิดการ์ดลง
            openCards[0].CloseCard();
            openCards[1].CloseCard();
        }
        openCards.Clear(); // รีเซ็ตการ์ดที่เลือก
    }

    public void ResetGame()
    {
        // ลบการ์ดทั้งหมด
        foreach (Transform child in grid)
        {
            Destroy(child.gameObject);
        }

        // สร้างการ์ดใหม่
        CancelInvoke("CheckMatch");
        // Destroy is deferred to frame end, and the cancelled CheckMatch can no longer read cards
        // from the old board.
        openCards.Clear();
        CreateCards();
    }
}
