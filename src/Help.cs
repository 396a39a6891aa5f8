using UnityEngine;
using MyLibrary.MyDataType;

// ヘルプ: Next でページをめくり、最後のページで Close を出す
public class Help : MonoBehaviour
{
  public int iMaxPage = 3;
  private int iPage = 1;
  private ObjPopUpHelp S_Help;

  void Awake()
  {
    S_Help = GameObject.Find("GameMng").GetComponent<GameMng>().S_Help;
    S_Help.bmNext.goTarget = gameObject;
    S_Help.uisContents.spriteName = "help" + iPage;
  }

  void nextPage()
  {
    iPage++;
    S_Help.uisContents.spriteName = "help" + iPage;
    if (iPage == iMaxPage)
    {
      S_Help.goNext.SetActive(false);
      S_Help.goClose.SetActive(true);
    }
  }

  public void releaseMemory()
  {
    S_Help = new ObjPopUpHelp();
  }
}
