using UnityEngine;

// フード: タップされたら食べられ待ちになり、もうタップできない
public class FoodCtrl : MonoBehaviour
{
  void setTapStart()
  {
    GetComponent<BoxCollider>().enabled = false;
    GetComponent<UISprite>().color = new Color32(150, 150, 150, 255);
  }

  void setTapReset()
  {
    GetComponent<BoxCollider>().enabled = true;
    GetComponent<UISprite>().color = new Color32(255, 255, 255, 255);
  }
}
