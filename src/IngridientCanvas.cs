/*
 * UI for one instrument or one storage: it shows the icon, the filled slots, a cook button and a
 * progress bar, and it forwards slot clicks. In Awake it registers itself with the Instrument if
 * one is assigned, and otherwise with the Storage; that choice decides whether clicks take from
 * instrument slots or from storage. The owner then calls Initialize, feeds slot sprites through
 * UpdateCanvas, and drives the bar through ChangeProgressBar, BlinkBar and TurnOffProgressBar.
 */
using UnityEngine;
using UnityEngine.UI;

public class IngridientCanvas : MonoBehaviour {

    // Канвас для работы с ингридиентами
    // В нем мы должны видеть все что связанно с описанием прибора и прочего
    // Он у нас хранит информацию о том что мы можем использовать, куда мы можем зайти и прочего
    // Но при этом мы не бросаем на него методы, оболочка лишь на кнопки нажатий

    [SerializeField]
    Instrument myInstrument;
    [SerializeField]
    Storage myStorage;
    [SerializeField]
    float minusSizeInPx;

    [SerializeField]
    GameObject[] slots;
    [SerializeField]
    Image mainSlot;
    [SerializeField]
    Image[] slotImages;
    [SerializeField]
    GridLayoutGroup grid;
    [SerializeField]
    bool autoScaleSlots;
    /// <summary>
    /// Cleared in Awake when no Instrument is assigned; it selects the storage path in
    /// TakeIngridient and hides the cook button in UpdateCanvas.
    /// </summary>
    bool isInstrumentCanvas = true;
    int slotsCount;

    [SerializeField]
    GameObject cookButton;
    [SerializeField]
    Image progressBarImage;
    [SerializeField]
    GameObject progressBar;

    bool isBlink;

    bool autocook;

    [SerializeField]
    Sprite emptySlotSprite;
    
    void Awake()
    {
        if (myInstrument != null)
        {
            myInstrument.SetCanvas(this);
        }
        else
        {
            isInstrumentCanvas = false;
            myStorage.SetCanvas(this);
        }

        progressBar.SetActive(false);
    }

    /// <summary>
    /// Shows only the first slotCount slot objects and, with auto-scaling, sizes square grid cells
    /// from the grid rectangle; with autocook the cook button is hidden.
    /// </summary>
    public void Initialize(Sprite mainIcon, int slotCount = 0, bool _autocook = true)
    {
        slotsCount = slotCount;
        autocook = _autocook;
        if (mainSlot != null)
        {
            mainSlot.sprite = mainIcon;
            mainSlot.preserveAspect = true;
        }

        for (var i = 0; i < slots.Length; i++)
        {
            slots[i].SetActive(i < slotsCount);
        }

        if (autoScaleSlots)
        {
            float width = grid.GetComponent<RectTransform>().rect.width;
            float height = grid.GetComponent<RectTransform>().rect.height;

            float size;
            // Above three slots a cell is half the grid height. Otherwise the longer side (the
            // shorter one when slotCount is 0) is split into slotCount+1 cells, so a 300x100 grid
            // with 2 slots gives 100 minus minusSizeInPx.
            if (slotCount > 3)
            {
                size = height / (slotCount + 1 <= 3 ? 1 : 2);
            }
            else
            {
                size = (slotCount + 1 > 1 ? Mathf.Max(width, height) : Mathf.Min(width, height)) / (slotCount + 1) -
                       minusSizeInPx;
            }

            grid.cellSize = new Vector2(size, size);
        }

        if (autocook)
        {
            cookButton.SetActive(false);
        }
    }
    // Мы получили ингридиент, берем его из слотов
    public void TakeIngridient(int slot)
    {
        // Clicks only act within 4 units of the player; an instrument ignores them while working,
        // and a storage hands over an item only to empty hands.
        if (Vector3.Distance(transform.position, PlayerController.Instance.transform.position) < 4f)
        {
            if (isInstrumentCanvas)
            {
                if (!myInstrument.isInWorkNow)
                {
                    myInstrument.TakeIngridientFromSlot(slot);
                }
            }
            else
            {
                if (!PlayerController.Instance.isSomethingInHands())
                {
                        PlayerController.Instance.GiveItemToHands(myStorage.Use(null));            
                }
            }
        }else
        {
            Debug.Log("Слишком далеко");
        }
    }
    
    public void UpdateCanvas(Sprite[] sprites = null, bool isCookButtonActive = false)
    {
        if (sprites != null)
        {
            for (var j = 0; j < slotsCount; j++)
            {
                // Slots beyond the given sprites show the empty sprite, so passing an empty array
                // clears every active slot.
                slotImages[j].sprite = sprites.Length <= j ? emptySlotSprite : sprites[j];
                slotImages[j].preserveAspect = true;
            }
        }
        if (isInstrumentCanvas && !autocook)
        {
            cookButton.SetActive(isCookButtonActive);
        }
        else
        {
            cookButton.SetActive(false);
        }
    }

    public void ChangeProgressBar(float curTime, float maxTime)
    {
        progressBar.SetActive(true);
        // The Instrument passes its remaining timer, so the bar empties as the work goes on.
        progressBarImage.fillAmount = curTime / maxTime;
    }

    public void TurnOffProgressBar()
    {
        progressBar.SetActive(false);
    }

    public void TurnOffCookButton()
    {
        cookButton.SetActive(false);
    }

    public void CookButton()
    {
        myInstrument.TryCook();
    }

    void Update()
    {
        if (isBlink)
        {
            // PingPong over Time.time swings the tint from white to red and back every two
            // seconds.
            progressBarImage.color = Color.Lerp(Color.white, Color.red, Mathf.PingPong(Time.time, 1));
        }
    }

    /// <summary>
    /// Turning blinking off also hides the bar and resets its tint to white.
    /// </summary>
    public void BlinkBar(bool _isBlink)
    {
        isBlink = _isBlink;
        progressBar.SetActive(isBlink);
        if (!isBlink)
        {
            progressBarImage.color = Color.white;
        }
    }
}
