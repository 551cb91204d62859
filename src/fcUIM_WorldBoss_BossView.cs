/*
 * Places a boss model in this view. CreateBoss returns silently if the boss, its character data,
 * model name, loaded prefab or the matching "BossPosition_" child is missing. Otherwise it
 * instantiates the prefab under this object and copies that anchor's local position, rotation and
 * scale. It then names the instance after the model and stores it on boss.m_GameObject.
 */
using UnityEngine;

public class fcUIM_WorldBoss_BossView : MonoBehaviour {

  public void CreateBoss(fcCharacter boss)
  {
    if(boss == null)
      return;

    if(boss.p_data_character == null)
      return;

    if(string.IsNullOrEmpty(boss.p_model))
      return;

    GameObject boss_model = fcSingleton<fcResourceManager>.Instance.LoadPrefab(boss.p_model);
    if(boss_model == null)
      return;

    GameObject new_char;
    GameObject boss_posotion = fcGameObject.FindChild(gameObject, "BossPosition_" + boss.p_model);
    if(boss_posotion == null)
      return;

    new_char = CombineCharacter.Instantiate(boss_model) as GameObject;
    new_char.transform.parent = gameObject.transform;

    new_char.transform.localPosition = boss_posotion.transform.localPosition;
    new_char.transform.localRotation = boss_posotion.transform.localRotation;
    new_char.transform.localScale = boss_posotion.transform.localScale;
    new_char.name = boss.p_model;

    boss.m_GameObject = new_char;
  }
}
