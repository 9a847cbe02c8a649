/*
 * Lets a first-person player look at usable objects, carry one ingredient and use it on them. Each
 * frame a short ray from the camera finds an IUsable and stores it, and the use button shows only
 * when that target accepts the held item; UseButton then applies the stored target.
 * GiveItemToHands and ClearHands keep the hand slot and the order-table highlight in step, and
 * BlockControl stops both use and movement.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class PlayerController : MonoBehaviour
{
	[SerializeField]
	private RigidbodyFirstPersonController rbFirstPersonController;
	[SerializeField]
	private Transform camTransform;
	[SerializeField]
	private Transform handTransform;
	[SerializeField]
	private GameObject useButton;
	[SerializeField]
	private LayerMask iusableMask;
	private Ingridient itemInHand;
	private IUsable currentUsable;
	public bool isControlBlocked;

    private static PlayerController instance;

    /// <summary>
    /// Found by searching the scene on first access and then cached; nothing is created, so it
    /// stays null when no such object exists.
    /// </summary>
    public static PlayerController Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<PlayerController>();
            }
            return instance;
        }
    }

    private void Update()
    {
        RaycastHit hit;
        Ray ray = new Ray(camTransform.position, camTransform.forward);
        // The return value is ignored; only colliders on iusableMask within 1.5 units count, and
        // the collider null check below decides whether anything was hit.
        Physics.Raycast(ray,out hit, 1.5f, iusableMask);

        if(hit.collider != null)
        {
            IUsable usable = hit.transform.GetComponent<IUsable>();
            if (usable != null)
            {
                currentUsable = usable;
                useButton.SetActive(usable.CanUse(itemInHand));
            }
            else
            {
                currentUsable = null;
                useButton.SetActive(false);
            }
        }else
        {
            currentUsable = null;
            useButton.SetActive(false);
        }

    }

	public void ClearHands()
	{
        
        Destroy(itemInHand.gameObject);
        itemInHand = null;
        GameManager.Instance.HighLightOrderTables(false);
	}

	public void BlockControl(bool block)
	{
		isControlBlocked = block;
		rbFirstPersonController.isMoveBlocked = block;
	}

	public bool isSomethingInHands()
	{
		return itemInHand != null;
	}

	public void GiveItemToHands(Ingridient ingr)
	{
		// While the hand is full, a second item is ignored and the passed object stays where it
		// was.
		if (itemInHand == null)
		{
			itemInHand = ingr;
			itemInHand.transform.position = handTransform.position;
			itemInHand.transform.rotation = handTransform.rotation;
			itemInHand.transform.parent = handTransform;
			if(ingr.shouldHighlightOrderTable)
			{
				GameManager.Instance.HighLightOrderTables(true);
			}

		}
	}

	public void UseButton()
	{
		if (!isControlBlocked && currentUsable.CanUse(itemInHand))
		{
			currentUsable.Use(itemInHand);
		}
	}
}
