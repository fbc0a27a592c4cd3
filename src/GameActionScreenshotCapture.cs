/*
 * Renders the main camera without UI layers into a PNG at the director's screenshot path. A
 * language-specific watermark is stamped near the bottom-right corner when it fits. The action
 * then plays a flash animation with sound while OnGUI draws the flash texture over the screen.
 * Afterwards the texture goes to the director for publishing. Init prepares the quality factor,
 * the capture area as screen fractions, and the flash rectangle.
 */
using UnityEngine;
using System.Collections;
using System.IO;

/*
 * 截图
 */
[AddComponentMenu("Game/Action/ScreenShot - Capture")]
public class GameActionScreenshotCapture : GameAction {

    public Texture2D flashTexture;
    public AudioClip flashSound;

    private bool    flashShowing;
	
    public float captureQualityFactor = 1.0f;

    public Rect captureArea = new Rect (0, 0, 1.0f, 1.0f);
    public float flashAlpha = 1.0f;

    private Rect flashArea = new Rect (0, 0, 0, 0);

    void Awake() {
        useGUILayout = true;
    }

    void OnGUI() {
        if (flashShowing) {
			// The tint applies flashAlpha to the flash texture; it is reset to white so later GUI
			// drawing is not tinted.
			GUI.color = new Color(1.0f, 1.0f, 1.0f, flashAlpha);
            GUI.DrawTexture(flashArea, flashTexture);
            GUI.color = Color.white;
        }
    }
	
    protected override void Init ()
    {
        base.Init ();

        if (GameDirector.IS_REDUCE_VERSION) {
            // Halved for the reduced version; any factor below 1 also selects the "_1x" watermark
            // below.
            captureQualityFactor /= 2;
        }

        // 截屏区域,如果未设定,默认使用整屏(相对机器分辨率，按照比例设定，比如，x带边框宽度)
        if (captureArea.width <= 0) {
            // A width of zero or less is derived from the border: x = 0.1 gives width 0.8,
            // centered.
            captureArea.width = 1.0f - captureArea.x * 2; // border=x
        }
        if (captureArea.height <= 0) {
            captureArea.height = 1.0f - captureArea.y * 2; // border=y
        }
        // 全屏显示做闪光
        flashArea.Set (0, 0, Screen.width, Screen.height);
    }
	
    protected override IEnumerator ActionProcess(int paramName = -1)
    {
        GameDirector.ShowHints ("screenshot: capture.");
        // Rendering starts only at the end of the frame.
        yield return new WaitForEndOfFrame();
        CameraBase currCamera = GameDirector.GetMainCamera ();
        if (!currCamera) {
            Finished(paramName);
            yield break;
        }

        //保存图片--用render texture渲染当前camera
        int renderTextureWidth = (int)(Screen.width * captureQualityFactor);
        int renderTextureHeight = (int)(Screen.height * captureQualityFactor);

        // 高清图片把这个设置得更小, 避免整个游戏卡死
        if (renderTextureHeight > 800) {
            renderTextureWidth /= 2;
            renderTextureHeight /= 2;
        }

		// Area fractions become pixels of the render texture, e.g. x = 0.1 of 960 gives 96.
		Rect captureAreaPixel = new Rect(captureArea.x * renderTextureWidth, 
			                             captureArea.y * renderTextureHeight, 
			                             captureArea.width * renderTextureWidth, captureArea.height * renderTextureHeight);

        Texture2D screenshotTexture = new Texture2D(
			(int)captureAreaPixel.width, 
			(int)captureAreaPixel.height, TextureFormat.RGB24, false);

        // The mask clears the UI and message box layer bits so overlays stay out of the shot; the
        // camera's own mask is restored after the render.
        int layerMask = ~(1 << (int)GameObjectLayerId.UI
                          	 	| 1 << (int)GameObjectLayerId.UI_MessageBox);
        int cameraMask = currCamera.camera.cullingMask;

        RenderTexture rt = new RenderTexture (renderTextureWidth, renderTextureHeight, 24);
        currCamera.camera.cullingMask = cameraMask & layerMask;
        currCamera.camera.targetTexture = rt;
        currCamera.camera.Render();

        // ReadPixels reads from the active render texture, so it is set just before the read and
        // cleared after.
        RenderTexture.active = rt;	
		screenshotTexture.ReadPixels(captureAreaPixel, 0, 0);
        currCamera.camera.targetTexture = null; 
        RenderTexture.active = null; 
        currCamera.camera.cullingMask = cameraMask;
        rt.Release(); 
        Destroy(rt);

        // 保存带logo的图片
        string watermarkTextureName = (GameDirector.GetCurrLanguage() == Language.Chinese) ? "photo_watermark_logo_zh" : "photo_watermark_logo";
        if (captureQualityFactor < 1.0f) {
            watermarkTextureName += "_1x";
        }
        Texture2D watermarkTexture = Resources.Load( watermarkTextureName, typeof(Texture2D)) as Texture2D;
        // The watermark is stamped only if it fits twice into each dimension; otherwise the
        // screenshot is saved without it.
        if (watermarkTexture != null && watermarkTexture.width*2 <= screenshotTexture.width && watermarkTexture.height*2 <= screenshotTexture.height) {
            int watermarkWidth = watermarkTexture.width;
            int watermarkHeight = watermarkTexture.height;
            // Texture y starts at the bottom, so this is the bottom-right corner with a margin of
            // 1/64; e.g. width 768 and watermark 200 give x = 768 - 200 - 12 = 556.
            int watermarkX = screenshotTexture.width - watermarkWidth - screenshotTexture.width/64;
            int watermarkY = screenshotTexture.height/64;

            Color[] watermarkPixels = watermarkTexture.GetPixels(0, 0, watermarkWidth, watermarkHeight);
            Color[] updatePixels = screenshotTexture.GetPixels(watermarkX, watermarkY, watermarkWidth, watermarkHeight);
            for (int i=0; i<updatePixels.Length; i++) {
                // Standard over blend: each channel = watermark * a + shot * (1 - a).
                float alpha = watermarkPixels[i].a;
                float bottomAlpha = 1.0f - alpha;
                updatePixels[i].r = watermarkPixels[i].r * alpha + updatePixels[i].r * bottomAlpha;
                updatePixels[i].g = watermarkPixels[i].g * alpha + updatePixels[i].g * bottomAlpha;
                updatePixels[i].b = watermarkPixels[i].b * alpha + updatePixels[i].b * bottomAlpha;
                updatePixels[i].a = alpha + updatePixels[i].a * bottomAlpha;
            }
            screenshotTexture.SetPixels(watermarkX, watermarkY, watermarkWidth, watermarkHeight, updatePixels);
        }
        Resources.UnloadAsset(watermarkTexture);

        // Apply commits the pixel changes to the texture before it is encoded.
        screenshotTexture.Apply();
        byte[] bytes = screenshotTexture.EncodeToPNG();
		File.WriteAllBytes( GameDirector.GetScreenshotPath(), bytes );

        Debug.Log("save screen to :" + GameDirector.GetScreenshotPath());

        // 闪光
        flashShowing = true;
        animation.Play("screenshot_flash");
        audio.PlayOneShot(flashSound);
        // flashShowing stays true while the animation plays, so OnGUI keeps drawing the flash.
        while (animation.isPlaying) {
            yield return new WaitForEndOfFrame();
        }
        animation.Stop("screenshot_flash");
        flashShowing = false;

        // Publishing runs as a separate coroutine that is not awaited, so the action finishes
        // right away.
        StartCoroutine( GameDirector.PublishScreenshot( screenshotTexture ) );

        Finished(paramName);
    }
}
