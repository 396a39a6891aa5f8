// スタンドイン（stand-in）: Cartoon FX のエフェクト部品の代用品。
using UnityEngine;

// ループするエフェクトを一定時間で止める
public class CFX_AutoStopLoopedEffect : MonoBehaviour
{
  public float effectDuration = 2.5f;

  void Update()
  {
    effectDuration -= Time.deltaTime;
    if (effectDuration <= 0) GetComponent<ParticleSystem>().loop = false;
  }
}

// 止まったエフェクトのオブジェクトを消す
public class CFX_AutoDestructShuriken : MonoBehaviour
{
  void Update()
  {
    if (!GetComponent<ParticleSystem>().loop) Destroy(gameObject);
  }
}
