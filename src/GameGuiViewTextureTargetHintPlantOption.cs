/*
 * A popup view with gain, weed, fertilize and water buttons for the farmland the director
 * currently expects, plus a separate fertilize option group. Show registers the popup, sets button
 * textures from the farmland state and brings in the button pairs in the order water, weed,
 * fertilize, gain, spaced by scaleTime. It then sets state to Show and starts ShowHint, which
 * picks one button and tints it every frame while the state stays Show. SwitchHint refreshes
 * textures and the hint after the farmland changes. InitChilds must find every child view by id
 * before Show or the option methods run.
 */
using System.Collections;
using UnityEngine;

public class GameGuiViewTextureTargetHintPlantOption : GameGuiViewTextureTargetHint {

    private GameGuiViewTexture gain;
    private GameGuiViewTexture gainBg;
    private GameGuiViewTexture weed;
    private GameGuiViewTexture weedBg;
    private GameGuiViewTexture fertilize;
    private GameGuiViewTexture fertilizeBg;
    private GameGuiViewTexture water;
    private GameGuiViewTexture waterBg;

    // fertilize option
    private GameGuiViewTexture fertilizeOptionBg;
    private GameGuiViewTexture fertilizeOptionNormal;
    private GameGuiViewTexture fertilizeOptionFast;
    private GameGuiViewTexture fertilizeOptionFlash;

    public Texture2D gainDisable;
    public Texture2D weedDisable;
    public Texture2D fertilizeDisable;
    public Texture2D waterDisable;
    public Texture2D gainEnable;
    public Texture2D weedEnable;
    public Texture2D fertilizeEnable;
    public Texture2D waterEnable;

    public float scaleTime = 5.0f;
    public Vector2 stdSize = new Vector2(214, 246);

    private Color gainInitColor = Color.white;
    private Color weedInitColor = Color.white;
    private Color waterInitColor = Color.white;
    private Color initColor = Color.white;

    public float blinkTime = 0.3f;
    public float scaleFactor = 1.0f;

    protected override void InitContent ()
    {
        // Size is stdSize in pixels as a screen fraction scaled by the director's factors, e.g.
        // 214 px on a 1070-wide screen with factor 1 gives 0.2. It is set before base.InitContent
        // runs.
        area.width = stdSize.x / Screen.width * GameDirector.SCREEN_SCALE_FACTOR_X;
        area.height = stdSize.y / Screen.height * GameDirector.SCREEN_SCALE_FACTOR_Y;

        base.InitContent ();
    }

    protected override void InitChilds ()
    {
        base.InitChilds ();

        gain = GetChildViewById ("gain") as GameGuiViewTexture;
        gainBg = GetChildViewById ("gainbg") as GameGuiViewTexture;
        weed = GetChildViewById ("weed") as GameGuiViewTexture;
        weedBg = GetChildViewById ("weedbg") as GameGuiViewTexture;
        fertilize = GetChildViewById ("fertilize") as GameGuiViewTexture;
        fertilizeBg = GetChildViewById ("fertilizebg") as GameGuiViewTexture;
        water = GetChildViewById ("water") as GameGuiViewTexture;
        waterBg = GetChildViewById ("waterbg") as GameGuiViewTexture;

        // fertilize option
        fertilizeOptionBg = GetChildViewById ("fertilizeoptionbg") as GameGuiViewTexture;
        fertilizeOptionNormal = GetChildViewById ("fertilizeoptionnormal") as GameGuiViewTexture;
        fertilizeOptionFast = GetChildViewById ("fertilizeoptionfast") as GameGuiViewTexture;
        fertilizeOptionFlash = GetChildViewById ("fertilizeoptionflash") as GameGuiViewTexture;

        // Initial colors are captured so that Hint's tint and ResetButtonColor start from them.
        waterInitColor = water.guiTexture.color;
        weedInitColor = weed.guiTexture.color;
        gainInitColor = gain.guiTexture.color;
    }

    public override IEnumerator Show ()
    {
        GameDirector.RegisterActivePopup (this);
        guiTexture.enabled = true;
        fadeFactor = 1.0f;
        UpdateContent ();

        SetButtonTexture ();

        StartCoroutine (water.Show());
        StartCoroutine (waterBg.Show());
        // With the default scaleTime of 5, the gain pair starts 15 seconds after the water pair.
        yield return new WaitForSeconds (scaleTime);
        StartCoroutine (weed.Show());
        StartCoroutine (weedBg.Show());
        yield return new WaitForSeconds (scaleTime);
        StartCoroutine (fertilize.Show());
        StartCoroutine (fertilizeBg.Show());
        yield return new WaitForSeconds (scaleTime);
        StartCoroutine (gain.Show());
        StartCoroutine (gainBg.Show());

        yield return null;
        // State becomes Show only after every pair has started; SwitchHint restarts the hint only
        // in this state.
        state = UIViewState.Show;
        StartCoroutine (ShowHint());
    }

    /// <summary>
    /// Starts the four child shows without waiting for them and returns after one frame.
    /// </summary>
    public IEnumerator ShowFertilizeOption() {
        Debug.Log ("show fertilize option");
        StartCoroutine (fertilizeOptionBg.Show());
        StartCoroutine (fertilizeOptionNormal.Show());
        StartCoroutine (fertilizeOptionFast.Show());
        StartCoroutine (fertilizeOptionFlash.Show());

        yield return null;
    }

    public IEnumerator HideFertilizeOption() {
        Debug.Log ("hide fertilize option");
        StartCoroutine (fertilizeOptionBg.Hide());
        StartCoroutine (fertilizeOptionNormal.Hide());
        StartCoroutine (fertilizeOptionFast.Hide());
        StartCoroutine (fertilizeOptionFlash.Hide());

        yield return null;
    }

    public bool IsFertilizeOptionShowed() {
        // Visibility of the whole group is judged by its background alone.
        return fertilizeOptionBg.IsShowed ();
    }

    public void SwitchHint() {
        // While Show still brings the buttons in, only the textures change and Show starts the
        // hint at its end; once shown, the running Hint is stopped and chosen again.
        SetButtonTexture ();
        if (state == UIViewState.Show) {
            // This stops every coroutine started on this view, including any child Show or Hide
            // started here that is still running, not only the hint.
            StopAllCoroutines ();
            StartCoroutine (ShowHint ());
        }
    }

    private IEnumerator ShowHint() {

        FarmlandId farmlandId = GameDirector.GetExpectedFarmlandId ();
        FarmlandProfile farmland = GameDirector.GetFarmlandProfile (farmlandId);

        ResetButtonColor ();

        // Priority is Seeded for water, then Mature for gain, then grass for weed; in any other
        // case no button is hinted, and fertilize is never hinted.
        if (farmland.state == FarmlandState.Seeded) {
            initColor = waterInitColor;
            yield return StartCoroutine (Hint (water));
        } else if (farmland.state == FarmlandState.Mature) {
            initColor = gainInitColor;
            yield return StartCoroutine (Hint (gain));
        } else if (farmland.HaveGrass()) {
            initColor = weedInitColor;
            yield return StartCoroutine (Hint (weed));
        }
    }

    private void SetButtonTexture() {
        FarmlandId farmlandId = GameDirector.GetExpectedFarmlandId ();
        FarmlandProfile farmland = GameDirector.GetFarmlandProfile (farmlandId);

        // All four buttons are reset to disabled first, then enabled by state; one state can
        // enable several, e.g. Bud with grass enables weed, fertilize and water.
        gain.UpdateTexture (gainDisable);
        weed.UpdateTexture (weedDisable);
        fertilize.UpdateTexture (fertilizeDisable);
        water.UpdateTexture (waterDisable);

        if (farmland.state == FarmlandState.Mature) {
            gain.UpdateTexture (gainEnable);
        } 
        if (farmland.HaveGrass()) {
            weed.UpdateTexture (weedEnable);
        } 
        if (farmland.state == FarmlandState.Bud ||
            farmland.state == FarmlandState.Seeding) {
            fertilize.UpdateTexture (fertilizeEnable);
        } 
        if (farmland.state == FarmlandState.Bud ||
            farmland.state == FarmlandState.Seeding ||
            farmland.state == FarmlandState.Seeded) {
            water.UpdateTexture (waterEnable);
        } 


    }

    private IEnumerator Hint(GameGuiViewTexture pTexture) {
        // Each frame while shown, scaleFactor is applied to fade and color; the loop ends once
        // state leaves Show.
        while (state == UIViewState.Show) {
            pTexture.SetFadeFactor (scaleFactor);
            pTexture.guiTexture.color = scaleFactor * initColor;
            yield return null;
        }
    }

    private void ResetButtonColor() {
        // Fertilize is not reset because ShowHint never tints it.
        gain.guiTexture.color = gainInitColor;
        water.guiTexture.color = waterInitColor;
        weed.guiTexture.color = weedInitColor;
    }
}
