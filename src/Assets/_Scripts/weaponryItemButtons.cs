/*
 * On click, buys a weapon look for price points. If the score field of scoreInfoText on the
 * Console-tagged object is at least price, it subtracts price. It then copies this button's Image
 * sprite onto the Melee-tagged object and sets its hit_effect pencilHealth to 5.
 */
using UnityEngine;
using UnityEngine.UI;

public class weaponryItemButtons : MonoBehaviour {
    public int price = 1000;
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(this.PurchaseWeapon);
    }//start

    void Update()
    {
    }//update

    void PurchaseWeapon()
    {
        // The cost is checked against score, not coins.
        if(GameObject.FindGameObjectWithTag("Console").GetComponent<scoreInfoText>().score >= this.price)
        {
            GameObject.FindGameObjectWithTag("Console").GetComponent<scoreInfoText>().score -= this.price;
            print(GameObject.FindGameObjectWithTag("Melee"));
            GameObject.FindGameObjectWithTag("Melee").GetComponent<SpriteRenderer>().sprite = this.GetComponent<Image>().sprite;
            GameObject.FindGameObjectWithTag("Melee").GetComponent<hit_effect>().pencilHealth = 5;
        }
    }//PurchaseWeapon
}//weaponryItemButtons
