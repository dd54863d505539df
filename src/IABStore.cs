/*
 * Shows a full-screen in-app store drawn with Unity's immediate-mode GUI, with one texture button
 * per SKU laid out in a grid under a navigation bar. Clicking a button passes its index to
 * iabUtil.purchaseProduct. Start computes every layout rectangle once from the screen size and
 * texture aspect ratios, then hides the object. showStore and hideStore in the other part of this
 * class run the animationing coroutine, which fades the animAlpha tint that every draw call uses.
 * Update tracks touch drags so that OnGUI can scroll the list and ignore clicks while a finger is
 * moving.
 */
using UnityEngine;

public partial class IABStore : MonoBehaviour
{
    /// <summary>
    /// Source of the SKU list and purchase calls; btnImages[i] buys skuArray[i], so the two arrays
    /// must have equal length.
    /// </summary>
    public OpenIABUtil iabUtil;

    public Texture2D[] btnImages;
    public Texture2D background;
    public Texture2D navigationBar;
    public Texture2D navBackButton;
    public Texture2D logo;

    /// <summary>
    /// Number of buttons per row; 1 gives wide banner cells, larger values give square cells, and
    /// values below 1 make Start throw.
    /// </summary>
    public int columnCount = 1;

    public int marginLeft;
    public int marginRight;
    public int marginTop;
    public int marginBottom;

    /// <summary>
    /// Alpha change per second during fades; at 5 a full fade takes about 0.2 seconds.
    /// </summary>
    public float animationSpeed = 5f;

    public ScaleMode buttonScaling = ScaleMode.ScaleToFit;

    /// <summary>
    /// Becomes true only when a fade-in completes and false only when a fade-out completes.
    /// </summary>
    public bool isActive { get; protected set; }

    /// <summary>
    /// Set while the first touch is dragging, so OnGUI ignores button clicks that happen during a
    /// scroll gesture.
    /// </summary>
    bool isMoving = false;
    bool hasScrolling = false;
    Vector2 scrollPosition;
    PopupState state;
    /// <summary>
    /// Tint applied through GUI.color to every texture and button; only its alpha changes, which
    /// produces the fade.
    /// </summary>
    Color animAlpha;

    float cellWidth;
    float cellHeight;
    Rect windowRect;

    Rect navigationBarRect;
    Rect navButtonRect;
    Rect logoRect;
    int screenWidth, screenHeight;
    int navBarHeight;


    #region Common Callback
    void Start()
    {
        // Buttons map to SKUs by index, so a length mismatch would send purchases to the wrong SKU
        // or past the end of skuArray.
        if (btnImages.Length != iabUtil.skuArray.Length)
        {
            throw new UnityException("buttons are not matched with skus");
        }

        screenWidth = Screen.width;
        screenHeight = Screen.height;

        if (columnCount == 1)
        {
            // Single column: each cell spans the width minus the side margins as a 5:1 strip, e.g.
            // width 1080 with 20-pixel margins gives 1040 by 208-40=168.
            cellWidth = screenWidth - marginLeft - marginRight;
            cellHeight = cellWidth / 5 - marginTop - marginBottom;
        }
        else if (columnCount > 1)
        {
            // Several columns: each column gets an equal integer share of the width and cells are
            // square before margins, e.g. 1080/3=360 gives 320 by 320 with 20-pixel margins.
            cellWidth = screenWidth / columnCount - marginLeft - marginRight;
            cellHeight = screenWidth / columnCount - marginTop - marginBottom;
        }
        else
        {
            throw new UnityException("columnCount must be more than 1");
        }

        // Bar height keeps the navigation texture's aspect ratio at full screen width, e.g. a
        // 1024x128 texture on a 1080-pixel screen gives 135.
        float texRatio = (float)navigationBar.height / navigationBar.width;
        navBarHeight = (int)(texRatio * screenWidth);
        navigationBarRect = new Rect(0, 0, screenWidth, navBarHeight);

        // Back button and logo are scaled to the bar height with their own aspect ratios; the
        // button sits at the right edge and the logo is centred.
        texRatio = (float)navBackButton.width / navBackButton.height;
        int navButtonWidth = (int)(navBarHeight * texRatio);
        navButtonRect = new Rect(screenWidth - navButtonWidth, 0, navButtonWidth, navBarHeight);

        texRatio = (float)logo.width / logo.height;
        int logoWidth = (int)(navBarHeight * texRatio);
        logoRect = new Rect(((screenWidth - logoWidth) / 2f), 0, logoWidth, navBarHeight);

        windowRect = new Rect(0, 0, screenWidth, screenHeight);
        state = PopupState.idle;
        // Starts fully transparent so the first showStore fades in from nothing.
        animAlpha = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 0);
        scrollPosition = Vector2.zero;
        isActive = false;

        // The store stays hidden until showStore reactivates the object.
        gameObject.SetActive(false);
    }

    void Update()
    {
        if (hasScrolling)
        {
            if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                // Adds the finger's vertical movement to the scroll offset each frame.
                scrollPosition.y += Input.GetTouch(0).deltaPosition.y;
                isMoving = true;
            }

            if (Input.touchCount > 0 && (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled))
            {
                isMoving = false;
            }
        }
    }

    void OnGUI()
    {
        // Vertical space per row: the cell plus its margins for one column, or the full column
        // width for a grid, matching how Start derived cellHeight.
        float btnBoundary = columnCount == 1 ? cellHeight + marginTop + marginBottom : screenWidth / columnCount;
        int x = 0;
        int y = 0;
        GUI.depth = 10;

        GUIBeginGroup(windowRect, background);

        // Navigation bar
        if (NavigationBar())
        {
            hideStore();
        }

        int length = btnImages.Length / columnCount;
        // Rows needed, rounded up: 7 buttons in 3 columns give 2 full rows plus 1.
        length = (btnImages.Length % columnCount == 0) ? length : length + 1;

        // Buttons
        if (btnBoundary * length + navBarHeight > screenHeight)
        {
            // A scroll view opens only when the rows plus the bar exceed the screen; the same test
            // closes it below, so Begin and End calls stay paired.
            scrollPosition = GUI.BeginScrollView(new Rect(0, navBarHeight, screenWidth, screenHeight - navBarHeight), scrollPosition, new Rect(0, navBarHeight, screenWidth, btnBoundary * length + 10), GUIStyle.none, GUIStyle.none);
            hasScrolling = true;
        }

        for (int i = 0; i < btnImages.Length; ++i)
        {
            if (columnCount == 1)
            {
                // Clicks are ignored while a touch drag is in progress.
                if (GUIButtonTexture2D(new Rect(marginLeft, navBarHeight + 10 + btnBoundary * y + marginTop, cellWidth, cellHeight), btnImages[i]) && !isMoving)
                {
                    iabUtil.purchaseProduct(i);
                }

                ++y;
            }
            else
            {
                // Wraps to the next row every columnCount buttons.
                if (i != 0 && i % columnCount == 0)
                {
                    ++y;
                    x = 0;
                }

                if (GUIButtonTexture2D(new Rect(btnBoundary * x + marginLeft, navBarHeight + 10 + btnBoundary * y + marginTop, cellWidth, cellHeight), btnImages[i]) && !isMoving)
                {
                    iabUtil.purchaseProduct(i);
                }

                ++x;
            }
        }

        if (btnBoundary * length + navBarHeight > screenHeight)
        {
            GUI.EndScrollView();
        }

        GUI.EndGroup();
    }
    #endregion

    System.Collections.IEnumerator animationing()
    {
        // Runs once per frame until a fade finishes and sets state back to idle.
        while (state != PopupState.idle)
        {
            switch (state)
            {
                case PopupState.showing:
                    if (animAlpha.a < 1)
                    {
                        animAlpha.a += Time.deltaTime * animationSpeed;
                    }
                    else
                    {
                        animAlpha.a = 1;
                        isActive = true;
                        state = PopupState.idle;
                    }
                    break;

                case PopupState.hiding:
                    if (animAlpha.a > 0)
                    {
                        animAlpha.a -= Time.deltaTime * animationSpeed;
                    }
                    else
                    {
                        animAlpha.a = 0;
                        state = PopupState.idle;
                        // Deactivating the object after fade-out stops OnGUI and Update until
                        // showStore is called again.
                        gameObject.SetActive(false);
                        isActive = false;
                    }
                    break;
            }

            yield return null;
        }

        StopCoroutine("animationing");
    }
}
