/*
 * Plays the ripening animation of a farmland's plant. It reads the farmland id from the passed
 * parameter and looks up the farmland and plant profiles. If the mature model differs from the bud
 * model, it plays a grow clip on the bud model in the scene. Unless the bud is itself mature, it
 * then replaces the bud with a newly loaded mature model, optionally retextured, and plays a
 * second clip. It finally loops an idle clip. Each clip is copied from a temporary prefab instance
 * that is destroyed right after.
 */
using System.Collections;
using System;
using UnityEngine;

/*
 * 花生长动画
 */
public class GameActionFlowerMature : GameAction {

    protected override IEnumerator ActionProcess (int paramName = -1)
    {
        // 取得地块状态
        GameParamFarmland param = GameDirector.ReceiveParam (paramName) as GameParamFarmland;
        FarmlandId farmlandId = param.GetValue();
        FarmlandProfile farmland = GameDirector.GetFarmlandProfile ( farmlandId );

        // 取得植物类型名称
        PlantId plantId = farmland.plantId;
        PlantProfile plantProfile = GameDirector.GetPlantProfile (plantId);

        // 模型没有显示成熟
        if ( plantProfile.modelNameMature.Equals(plantProfile.modelNameBud) == false)
        {

            // 取得场景中的模型
            GameSceneItem farmlandSceneItem = GameDirector.GetSceneItemInfo (farmland.sceneItemId).itemEntry;
            // The plant model is the child of the farmland item whose name is the plant profile's
            // name.
            GameObject plant = farmlandSceneItem.transform.FindChild (plantProfile.name).gameObject;
        
            // 取得植物生长动画
            GameObject animObj = Instantiate (Resources.Load (plantProfile.animGrow_m)) as GameObject;
            Animation anim = animObj.GetComponent<Animation>();
            plant.animation.AddClip(anim.clip, plantProfile.animGrow_m);
            // Setting the default clip makes the wait below use this clip's length.
            plant.animation.clip = plant.animation.GetClip (plantProfile.animGrow_m);
            Destroy(animObj);
        
            // play anim of grow 
            plant.animation.Play(plantProfile.animGrow_m);
            // When the bud model already counts as mature, the sound plays here, because the
            // replacement branch that plays it is skipped.
            if (plantProfile.modelBudIsMature) {
                GameDirector.PlaySound( plantProfile.soundName );
            }
            yield return new WaitForSeconds(plant.animation.clip.length);
        
            // 模型显示成熟
            if (! plantProfile.modelBudIsMature)
            {
                // 删除"芽苗"模型
                Destroy(plant);
                // 取得"成熟"植物模型
                plant = Instantiate(Resources.Load (plantProfile.modelNameMature)) as GameObject;
                // The new model takes the farmland item's position, parent and plant name, so the
                // later lookup by name finds it.
                plant.transform.position = farmlandSceneItem.transform.position;
                plant.name = plantProfile.name;
                plant.transform.parent = farmlandSceneItem.transform;
                // An empty textureName keeps the model's own material texture.
                if (!plantProfile.textureName.Equals(string.Empty)) {
                    Material plantMaterial = 
                        plant.GetComponentInChildren<Renderer>().material;
                    Texture plantTexture = Resources.Load(plantProfile.textureName)
                        as Texture;
                    plantMaterial.mainTexture = plantTexture;
                }
        
                // 取"成熟"植物的"抽穗"动画
                animObj = Instantiate(Resources.Load(plantProfile.animGrow_h)) as GameObject;
                anim = animObj.GetComponent<Animation>();
                plant.animation.AddClip(anim.clip, plantProfile.animGrow_h);
                plant.animation.Play(plantProfile.animGrow_h);
                Destroy(animObj);
                GameDirector.PlaySound( plantProfile.soundName );
        
                // 等待播放"抽穗"动画
                yield return
                    new WaitForSeconds(plant.animation.GetClip(plantProfile.animGrow_h).length);
            }
        
            // 播放"成熟"植物的"秆"动画
            Transform halm = farmlandSceneItem.transform.FindChild(plantProfile.name);
            // The idle loop is set up only if a child with the plant's name is found under the
            // farmland item.
            if (halm != null)
            {
                animObj = Instantiate (Resources.Load(plantProfile.animIdle_h)) as GameObject;
                anim = animObj.GetComponent<Animation>();
                plant.animation.AddClip(anim.clip, plantProfile.animIdle_h);
        
                plant.animation.clip = plant.animation.GetClip(plantProfile.animIdle_h);
                // Loop wrap mode keeps the idle clip running after the action finishes.
                plant.animation.wrapMode = WrapMode.Loop;
                plant.animation.Play(plantProfile.animIdle_h);
                Destroy(animObj);
            }

        }

        yield return null;
        Finished (paramName);
    }
}
