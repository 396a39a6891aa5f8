using System.Collections.Generic;
using UnityEngine;
using MyLibrary.MyDataType;

namespace MyLibrary
{
  public static class MyMethod
  {
    // プレハブを生成する
    public static GameObject setInstantiate(string strPath)
    {
      return Object.Instantiate(Resources.Load(strPath)) as GameObject;
    }

    // 親子をつなげて、大きさと位置を決める
    public static void setParrent(ref GameObject goChild, ref GameObject goParent, Vector3 v3Scale, Vector3 v3Pos)
    {
      setParrent(ref goChild, ref goParent);
      goChild.transform.localScale = v3Scale;
      goChild.transform.localPosition = v3Pos;
    }

    // 親子をつなげる（プレハブの大きさと位置のまま）
    public static void setParrent(ref GameObject goChild, ref GameObject goParent)
    {
      goChild.transform.parent = goParent.transform;
    }

    // 最後に出たフードの親子をつなげる
    public static void setParrent(ref List<ObjFoodType> listFood, ref GameObject goParent, Vector3 v3Scale, Vector3 v3Pos)
    {
      GameObject goFood = listFood[listFood.Count - 1].goObj;
      setParrent(ref goFood, ref goParent, v3Scale, v3Pos);
    }

    // フードを生成してリストの最後に足す（ボタンの引数はフードの番号）
    public static void addListLastFood(ref List<ObjFoodType> listFood, int iFoodNum, int iFoodType, string strPath)
    {
      ObjFoodType S_Food = new ObjFoodType();
      S_Food.goObj = setInstantiate(strPath);
      S_Food.goObj.GetComponent<BtnMng>().strArrArg = new string[] { iFoodNum.ToString() };
      S_Food.iFoodNum = iFoodNum;
      S_Food.iFoodType = iFoodType;
      listFood.Add(S_Food);
    }

    // 番号のフードがリストの何番目か（なければ -1）
    public static int getFoodTargetNum(ref List<ObjFoodType> listFood, int iFoodNum)
    {
      return listFood.FindIndex(f => f.iFoodNum == iFoodNum);
    }
  }

  // Transform のローカル位置を一軸だけ変える
  public static class TransformExtension
  {
    public static void SetLocalPositionX(this Transform t, float x)
    {
      t.localPosition = new Vector3(x, t.localPosition.y, t.localPosition.z);
    }

    public static void SetLocalPositionY(this Transform t, float y)
    {
      t.localPosition = new Vector3(t.localPosition.x, y, t.localPosition.z);
    }
  }
}
