/*
 * A cooking tool that collects ingredient names in slots, checks them against recipes in ItemsDB,
 * and runs a timed work phase that turns them into one result. The player interacts through Use,
 * with CanUse to test first; the paired IngridientCanvas is expected to have registered itself
 * through SetCanvas by Start. Update counts down the work timer and calls EndWork, which either
 * hands the result to the player or leaves it in the slot, and a tool that keeps its result may
 * burn it after burnTime. Every slot change is mirrored to the optional InstrumentVisualization
 * and to the canvas.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Instrument : Ingridient, IUsable
{
    IngridientCanvas instrumentCanvas;

    [SerializeField]
    int slotsCount;

    [SerializeField]
    InstrumentVisualization visualization;

    [SerializeField]
    bool isAcceptNullIngridient = false;
    [SerializeField]
    bool isAcceptOnlySpecialItems = true;

    /// <summary>
    /// Names this tool accepts, loaded in Start only for restricted tools that take items; it stays
    /// null otherwise.
    /// </summary>
    List<string> allowedIngridients;

    [SerializeField]
    bool autoCook;

    /// <summary>
    /// True while the current slots match a recipe; it makes an empty-handed Use cook instead of
    /// taking an item out, and it enables the cook button.
    /// </summary>
    bool isSlotsCanBeCooked = false;

    [SerializeField]
    bool isWorkingBlockControl;
    /// <summary>
    /// Public so the canvas can ignore slot clicks during work.
    /// </summary>
    public bool isInWorkNow = false;
    /// <summary>
    /// timer counts down from workTime during work; TryCook resets workTime for each cook from the
    /// result's cook time.
    /// </summary>
    float timer=-1f;
    float workTime=5f;
    [SerializeField]
    float burnTime=5f;
    [SerializeField]
    bool canBurn;
    bool burn;
    float burnTimer;

    [SerializeField]
    string workSound;
    [SerializeField]
    string endWorkSound;
    [SerializeField]
    bool isSoundLooped;

    [SerializeField]
    bool resultWillReturnToHands=true;

    [SerializeField]
    bool canPlayerTakeItemsFromSlot=true;

    /// <summary>
    /// Ingredient names in insertion order; an empty-handed Use takes back the last one.
    /// </summary>
    List<string> slots = new List<string>();

    void Start()
    {
        // Tools that accept no items, or that take anything, never need an allowed list.
        if (!isAcceptNullIngridient && isAcceptOnlySpecialItems)
        {
            allowedIngridients = ItemsDB.Instance.GetInteractableIngridients(_name);
        }
        if (instrumentCanvas != null)
        {
            instrumentCanvas.Initialize(ItemsDB.Instance.GetIngridientSprite(_name), slotsCount, autoCook);
            UpdateCanvas();
        }
        else
        {
            Debug.Log("Не могу найти Canvas для " + gameObject.name);
        }
    }

    /// <summary>
    /// Tools that take no items always report room, so the limit applies only to item-taking tools.
    /// </summary>
    bool HaveEmptySlots()
    {
        if (isAcceptNullIngridient)
        {
            return true;
        }
        if (slots.Count >= slotsCount)
        {
            return false;
        }
        return true;
    }

    public void SetCanvas(IngridientCanvas canv)
    {
        instrumentCanvas = canv;
    }
    /// <summary>
    /// Mirrors Use: with an item in hand it needs a free slot and, if restricted, an allowed name;
    /// empty-handed it needs either a no-item tool or at least one filled slot to take from.
    /// </summary>
    public bool CanUse(Ingridient ingridient)
    {
        // Если прибор уже работает, то не можем использовать его, нужно дождаться окончания работы
        if(isInWorkNow)
        {
            return false;
        }
        // Если у нас в руках есть предмет
        if (ingridient != null)
        {
            if(isAcceptNullIngridient)
            {
                return false;
            }
            if (!HaveEmptySlots())
            {
                return false;
            }
            if (!isAcceptOnlySpecialItems)
                return true;
            foreach (var slot in allowedIngridients)
            {
                if (slot == ingridient._name)
                {
                    return true;
                }
            }
            return false;
        }

        if (isAcceptNullIngridient)
        {
            return true;
        }
        if(slots.Any())
        {
            return true;
        }
        return false;
    }

    void AddIngridient(string ingridientName)
    {
        slots.Add(ingridientName);
        if (visualization != null)
        {
            visualization.AddIngridient(ingridientName);
            visualization.SyncSlots(slots);
        }
        UpdateCanvas();
    }

    /// <summary>
    /// Does not refresh the canvas; callers follow up with AddIngridient or UpdateCanvas.
    /// </summary>
    void ClearIngridients()
    {
        slots.Clear();
        if (visualization != null)
        {
            visualization.SyncSlots(slots);
        }
    }
    // Выжыввется при взаимодействии с игроком
    public Ingridient Use(Ingridient ingridient)
    {
        // Если мы вызвались из рук
        if (ingridient == null)
        {
            // Если мы принимаем ингридиенты
            if (!isAcceptNullIngridient)
            {
                // Если слоты готов к синтезу
                if (isSlotsCanBeCooked)
                {
                    // То используем синтез
                    TryCook();
                }
                // Иначе мы получаем предмет из слотов и возвращаем его
                else
                {
                    // With no slots this passes -1, which TakeIngridientFromSlot rejects, so
                    // nothing happens.
                    TakeIngridientFromSlot(slots.Count - 1);
                }

            }
            // Если не принимаем
            else
            {
                TryCook();
            }
            // Use always returns null; results reach the player through GiveItemToHands instead.
            return null;
        }

        // From here the player holds an item; a no-item tool ignores it, and the item stays in the
        // player's hands.
        if (isAcceptNullIngridient)
        {
            return null;
        }

        if(!HaveEmptySlots())
        {
            return null;
        }
        // An accepted item leaves the player's hands and the recipe is checked again, so a
        // complete set cooks at once with autoCook, or later from the cook button or an
        // empty-handed Use.
        if (!isAcceptOnlySpecialItems)
        {
            AddIngridient(ingridient._name);
            PlayerController.Instance.ClearHands();
            if (ItemsDB.Instance.CheckIngridientByReceipt(slots, _name))
            {
                if (autoCook)
                {
                    TryCook();
                }
                isSlotsCanBeCooked = true;
            }
            else
            {
                isSlotsCanBeCooked = false;
            }

        }
        else
        {
            // A held item whose name is not in the allowed list is left in the player's hands.
            for (var i = 0; i < allowedIngridients.Count; i++)
            {
                if (allowedIngridients[i] == ingridient._name)
                {
                    AddIngridient(ingridient._name);
                    PlayerController.Instance.ClearHands();
                    if (ItemsDB.Instance.CheckIngridientByReceipt(slots, _name))
                    {
                        if (autoCook)
                        {
                            TryCook();
                        }
                        isSlotsCanBeCooked = true;
                    }
                    else
                    {
                        isSlotsCanBeCooked = false;
                    }
                    break;
                }
            }
        }

        UpdateCanvas();

        return null;
    }

    /// <summary>
    /// Starts work only when idle and when the slots form a recipe; the work time is the resulting
    /// item's cook time plus 0.1 s, so 5 becomes 5.1.
    /// </summary>
    public void TryCook()
    {
        if (isInWorkNow)
        {
            return;
        }
        Debug.Log("Try Cook");
        if(ItemsDB.Instance.CheckIngridientByReceipt(slots, _name))
        {
            workTime = ItemsDB.Instance.GetIngridientCookTime(ItemsDB.Instance.GetIngridientNameByReceipt(slots, _name))+0.1f;
            instrumentCanvas.TurnOffCookButton();
            StartWork();
        }
    }

    void StartWork()
    {
        // An empty sound name skips playback; a looped sound also receives this object and the
        // work time.
        if (workSound != string.Empty)
        {
            if (isSoundLooped)
            {
                
                Managers.AudioManager.PlaySound(workSound, gameObject, workTime);
            }
            else
            {
                Managers.AudioManager.PlaySound(workSound);
            }
        }
        if (visualization!=null)
        {
            visualization.StartWork();
        }

        // Control is locked only for tools flagged for it and only for work longer than 0.1 s;
        // EndWork unlocks it.
        if(workTime>0.1f && isWorkingBlockControl)
        {
            PlayerController.Instance.BlockControl(true);
        }

        isInWorkNow = true;
        timer = workTime;
    }

    public void TakeIngridientFromSlot(int slot)
    {
        // Requests are ignored when the index is out of range, while the tool works, when the
        // player's hands are full, or when the slots are closed to the player.
        if (slots.Count <= slot || slot < 0)
        {
            return;
        }
        if (!isInWorkNow)
        {
            if(!canPlayerTakeItemsFromSlot)
            {
                return;

            }

            if (PlayerController.Instance.isSomethingInHands())
            {
                return;
            }
            // The item is spawned from the stored name, and the slot is removed before the item is
            // handed over, so later indexes shift down by one.
            var item = Instantiate(ItemsDB.Instance.GetIngridientItem(slots[slot]));
            slots.RemoveAt(slot);
            PlayerController.Instance.GiveItemToHands(item.GetComponent<Ingridient>());

            if (visualization != null)
            {
                visualization.RemoveIngridient(slot);
                visualization.SyncSlots(slots);
            }
            if (ItemsDB.Instance.CheckIngridientByReceipt(slots, _name))
            {
                if (autoCook)
                {
                    TryCook();
                }
                isSlotsCanBeCooked = true;
            }
            else
            {
                isSlotsCanBeCooked = false;
            }
            // Taking the kept result out of a burning tool ends the burn countdown and its
            // visuals.
            if (burn)
            {
                StopBurn();
                if (visualization != null)
                {
                    visualization.EndWork();
                }
            }
            UpdateCanvas();
        }
    }

    /// <summary>
    /// Rebuilds the sprite list from the slot names on every call and passes the cookable flag that
    /// enables the cook button.
    /// </summary>
    void UpdateCanvas()
    {
        // Отдаем все спрайты
        var sprites = new Sprite[slots.Count];
        for (var i = 0; i < slots.Count; i++)
        {
            sprites[i] = ItemsDB.Instance.GetIngridientSprite(slots[i]);
        }

        instrumentCanvas.UpdateCanvas(sprites, isSlotsCanBeCooked);
    }

    void Update()
    {
        if (isInWorkNow)
        {
            // timer/workTime drives the bar; 2.55 of 5.1 seconds left shows it half full.
            timer -= Time.deltaTime;
            instrumentCanvas.ChangeProgressBar(timer, workTime);
            if (timer <= 0f)
            {
                EndWork();
            }
        }

        if (canBurn)
        {
            if (burn)
            {
                // burnTimer is only decremented while positive, so the burn happens once: the
                // slots are replaced by the single item named burned.
                if (burnTimer > 0f)
                {
                    burnTimer -= Time.deltaTime;
                    if (burnTimer <= 0f)
                    {
                        if (visualization != null)
                        {
                            visualization.EndWork();
                            visualization.StartBurn();
                        }
                        ClearIngridients();
                        AddIngridient("burned");
                    }
                }
            }
        }
    }

    void StopBurn()
    {
        if (visualization != null)
        {
            visualization.EndBurn();
        }
        burn = false;
        instrumentCanvas.BlinkBar(false);
        instrumentCanvas.TurnOffProgressBar();
    }

    /// <summary>
    /// Plays the end sound, resolves the result from the current slots and replaces the slots with
    /// it, then unlocks control and resets the timer and the bar.
    /// </summary>
    void EndWork()
    {
        if (endWorkSound != string.Empty)
        {
            Managers.AudioManager.PlaySound(endWorkSound);
        }

        // For a tool whose result stays in it to burn, the visualization keeps its working state
        // until burning or removal ends it.
        if((!canBurn || resultWillReturnToHands) && visualization != null)
        {
            visualization.EndWork();
        }

        isSlotsCanBeCooked = false;
        isInWorkNow = false;
        var resultName = ItemsDB.Instance.GetIngridientNameByReceipt(slots, _name);

        // The result goes straight to the player only if their hands are empty and they stand
        // within 3 units; otherwise it waits in the slot.
        if (resultWillReturnToHands)
        {
            if (!PlayerController.Instance.isSomethingInHands())
            {
                if (Vector3.Distance(transform.position, PlayerController.Instance.transform.position) < 3f)
                {
                    var item = Instantiate(ItemsDB.Instance.GetIngridientItem(resultName));
                    PlayerController.Instance.GiveItemToHands(item.GetComponent<Ingridient>());
                    ClearIngridients();
                }
                else
                {
                    ClearIngridients();
                    AddIngridient(resultName);
                }
            }
            else
            {
                ClearIngridients();
                AddIngridient(resultName);
            }
        }
        else
        {
            ClearIngridients();
            AddIngridient(resultName);

            // Keeping the result starts a burnTime countdown for burnable tools, and the bar
            // blinks while it runs.
            burn = canBurn;
            burnTimer = burnTime;
            instrumentCanvas.BlinkBar(burn);
        }

        if (isWorkingBlockControl)
        {
            PlayerController.Instance.BlockControl(false);
        }
        timer = -1f;
        // The bar is set to full, and a tool whose result can burn in it keeps it shown as the
        // burn indicator.
        instrumentCanvas.ChangeProgressBar(1f, 1f);
        if(!canBurn || resultWillReturnToHands)
            instrumentCanvas.TurnOffProgressBar();
        UpdateCanvas();
    }
}
