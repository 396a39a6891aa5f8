using UnityEngine;
using MyLibrary;
using MyLibrary.MyDataType;

// 女の子: タップされたフードへ歩いて食べる
public class CharaCtrl : MonoBehaviour
{
  public float fSpeed = 300f;
  private GameMng gcGame;

  void Awake()
  {
    gcGame = GameObject.Find("GameMng").GetComponent<GameMng>();
  }

  void Start()
  {
    transform.localPosition = gcGame.v3CharaPos;
  }

  // 食べに行くフードを並べる
  void setFoodEatMove(string[] strArrArg)
  {
    gcGame.listFoodEat.Add(strArrArg[0]);
  }

  void Update()
  {
    if (gcGame.listFoodEat.Count == 0)
    {
      return;
    }

    int iTarget = MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear, int.Parse(gcGame.listFoodEat[0]));
    ObjFoodType S_Food = gcGame.listFoodAppear[iTarget];
    Vector3 v3FoodPos = S_Food.goObj.transform.localPosition;
    transform.localPosition = Vector3.MoveTowards(transform.localPosition, v3FoodPos, fSpeed * Time.deltaTime);

    // 着いたら食べる
    if ((transform.localPosition - v3FoodPos).magnitude < 0.01f)
    {
      gcGame.listFoodEat.RemoveAt(0);
      gcGame.listFoodAppear.RemoveAt(iTarget);
      Destroy(S_Food.goObj);
      gcGame.createMoney(S_Food.iFoodType, v3FoodPos);
      gcGame.addExp(S_Food.iFoodType);
    }
  }
}
