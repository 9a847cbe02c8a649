using UnityEngine;
using Managers;

/// <summary>
/// Builds the skin and recipe book slot buttons in Awake, loads saved state in Start, and calls
/// RefreshGallery after every change so slot buttons match the data.
/// </summary>
public class ShopManager : MonoBehaviour {

	[SerializeField] GameObject skinSlot;						
	[SerializeField] GameObject receipeSlot;				
	[SerializeField] RectTransform skinPanel;			
	[SerializeField] RectTransform recipePanel;	
	/// <summary>
	/// The array index is also the slot id and the suffix of the "receipt" save key, so reordering
	/// entries moves saved purchases to other books.
	/// </summary>
	[SerializeField] public Receipts[] receipts;
	[SerializeField] public UpgradeBars[] upgradeBars;		
	/// <summary>
	/// The index is the slot id, the "ItemBuyed" key suffix and the saved "selectedItem" value.
	/// </summary>
	[SerializeField] public Item[] items;  					
	/// <summary>
	/// Wraps within 0..maxItems-1 in NextItem/PreviousItem, bounded by maxItems rather than by
	/// items.Length.
	/// </summary>
	[SerializeField] int currentViewedItem;						
	int currentSelectedSkin;								// id выбранного в данный момент скина
	UI_States uiStates;										// интерфейс состояний ui
	[SerializeField] GameObject NoMoneyPanel;				// панель, появляющаяся при неудачной покупке

	/// <summary>
	/// Hides the upgrade button at this level and stops purchases past it.
	/// </summary>
	[SerializeField] int maximumUpgradeLvl = 10;			// максимальный уровень апгрейда
	[SerializeField] int maxItems = 6;						// максимальное общее число скинов

    /// <summary>  структура данных тетрадей по игре </summary>
[System.Serializable]
	public struct Receipts{
		public string 		work_name;							// имя в бд
		public string 		nameInShop;							// имя в магазине
		public Sprite		receiptSprite;						// спрайт изображения
		public int 			cost;								// стоимость в монетах
		public int 			rewardForCook;						// сколько стоит сделать тетрадь самостоятельно
		public ReceiptSlot	slot;								// кнопка-слот тетради, для упрощения цепочек связей 
		public bool			buyWithAd;							// флаг, что тетрадь бесплатна. За просмотр рекламы её можно получить
	
		public bool			isLockedAtStart;					// флаг, что тетрадь при начале игрового процесса заблокирована
		public int			lockById;							// id тетради, которая откроет данную тетрадь в магазине
		
		public bool			isBought;							// флаг, что тетрадь куплена. Сохраняется в PlayerPrefs.
		public bool			isLockedNow;						// тетрадь в данный момент заблокирована для просмотра/покупки
	}

    /// <summary>  структура данных улучшения  </summary>
[System.Serializable]
	public struct UpgradeBars{
		public string 			name;							// внутреннее имя
		public string 			description;					// описание
		public string 			parameterPrefix;				// извиняюсь, не помню зачем нужен этот параметр. Вообще какой-то пред-пропущеный :D
		public int 				curLvl;							// текущий уровень
        public int minLvl;                                      // минимальный уровень
        public UpgradeSlot 		slot;							// "слот-кнопка"
		public int[] 			upgradePrices;					// массив цен уровней. 
		public int[] 			parameters;						// массив бонусовых количеств, ага. Везде одни массивы :D
		/// <summary>
		/// Returns the price of the level after curLvl, or 0 when none exists. With 4 prices,
		/// curLvl 2 gives upgradePrices[3] and curLvl 3 gives 0.
		/// </summary>
		public int  	GetPrice( ){							// если мы не на максимальном левеле, - возаращаем цену следующего уровня, иначе - 0
			if(curLvl+1 < this.upgradePrices.Length){
                return this.upgradePrices[(curLvl+1)];
			}
			return 0;
		}
	}

    /// <summary> структура данных скина, наряда </summary>
[System.Serializable]
	public  struct Item{
		public string 		nameInShop;							// назв.
        public string   balanceTableName;                       // он же в бд
        public Sprite 		skinSprite;							// спрайт
		public int 			price;								// стоимость
		public bool 		isBought;							// флаг купленности. сохраняется в PlayerPrefs
		public bool 		buyWithAd;                          // условие, что покупка за рекламу возможна
		public SkinSlot 	slot;								// слот-кнопка
	}

    /// <summary> метод вызываемый перед первым кадром </summary>
	void Awake () {
	  //создание списков элементов
	  //1. тетради
       for (int i = 0; i < receipts.Length; i++){
		// 	создаём копию образца слота-кнопки и раскидываем по родительской панели
               GameObject rc = Instantiate(receipeSlot, recipePanel, false); 
			//берём скрипт слота-кнопки
               receipts[i].slot = rc.GetComponent<ReceiptSlot>(); 
               receipts[i].slot.id = i;
               //вытягиваем данные из БД и раскидываем по локальным переменным
               if(BalanceLoader.data.TryGetValue(receipts[i].work_name, out BalanceLoader.ItemData readData)){
			//  предполагается что в БД все данные тетрадей хранятся с порядком в очереди структуры
				receipts[i].nameInShop = readData.officialName;
                   receipts[i].cost = readData.costInShop;
                   receipts[i].rewardForCook = readData.reward;
               };
       }
	  // 2. апгрейды
       //ищем начальный уровень
       int j;
       // Balance entries are keyed by level index. Levels missing from the data keep their
       // inspector price and bonus. Bar 0 always takes the star values.
       for (j = 0; j < upgradeBars[0].upgradePrices.Length; j++){
       if(BalanceLoader.upgrades.TryGetValue(j, out BalanceLoader.Upgrade upgrade)){
               upgradeBars[0].upgradePrices[j] = upgrade.starsCost;
	           upgradeBars[0].parameters[j] =  upgrade.starsBonus;
       };
       	};
		//ищем уровень апгрейда второго ранга. Это единственное, что тут хардкодится. добавившему больше апгрейдов разработчику надёт прописать нужную комбинацию индексов в методе ShopManager.RefreshGallery()
       for (j = 0; j < upgradeBars[1].upgradePrices.Length; j++){
       if(BalanceLoader.upgrades.TryGetValue(j, out BalanceLoader.Upgrade upgrade)){
               upgradeBars[1].upgradePrices[j] = upgrade.timeBonusCost;
	           upgradeBars[1].parameters[j] =  upgrade.timeBonusPower;
       };
       	};
       //3. скины
       for (int i = 0; i < items.Length; i++){
               GameObject skin = Instantiate(skinSlot, skinPanel, false); 
               items[i].slot = skin.GetComponent<SkinSlot>();
               items[i].slot.id = i;
               // A skin missing from the balance data keeps its inspector price.
               if(BalanceLoader.skins.TryGetValue(items[i].balanceTableName, out BalanceLoader.Skin readSkinData)){
                   items[i].price = readSkinData.cost;
               };
       }

	   //определение класса интерфейса (на экране игры в пыти или в меню)
       MenuManager menuManager = GameObject.FindObjectOfType<MenuManager>();
       // uiStates comes from the MenuManager object in the menu, otherwise from UI_Game. If
       // neither exists it stays null, and CloseShop and ToMissions need it.
       if (menuManager != null)
       {
           uiStates = menuManager.gameObject.GetComponent<UI_States>();
       }
       else
       {
           UI_Game uI_Game = GameObject.FindObjectOfType<UI_Game>();
           if (uI_Game != null)
           {
               uiStates = uI_Game.gameObject.GetComponent<UI_States>();
           }
           else
           {
               UnityEngine.Debug.Log("Не могу найти на сцену скрипт наследующий интерфейс UI_States");
           }
       }
	}

    /// <summary> метод вызываемый при активировании объекта. </summary>
	void OnEnable(){
		//  флярри ивент
		FlurryEvents.Instance.StringEvent("Shop");
	}
	// метод, вызываемый в начале работы всех скриптов после метода Awake()
	void Start(){
		// Runs after Awake because LoadPrefs initializes slots that Awake creates.
		LoadPrefs();
		RefreshGallery();
	}
    /// <summary> Функция загружает все сохранённые состояния в переменные </summary>
	void LoadPrefs(){
		// With no save, skin 0 counts as selected.
		this.currentSelectedSkin = PlayerPrefs.GetInt("selectedItem", 0);
		// загрузка состояния апгрейдов
		int upgradeNum = this.upgradeBars.Length;
		for (int i = 0; i < this.items.Length; i++){ 
			// The inspector flag is only the default for a missing key. Writing it back at once
			// makes the key exist from then on.
			int boughtByDefault = this.items[i].isBought ? 1 : 0;
			this.items[i].isBought = PlayerPrefs.GetInt("ItemBuyed" + i, boughtByDefault) > 0;		
			PlayerPrefs.SetInt("ItemBuyed" + i, this.items[i].isBought ? 1 : 0);			

			this.items[i].slot.Initialize(this, this.items[i].skinSprite, this.items[i].nameInShop, this.items[i].price);

			//	заполняет слоты информацией
			for(int j = 0; j < upgradeNum; j++){
					// Upgrade levels load from "Upgrade"+j with a default of 0.
					this.upgradeBars[j].slot.Initialize(this.upgradeBars[j].name, this.upgradeBars[j].description, this.upgradeBars[j].parameterPrefix);			
					this.upgradeBars[j].curLvl = PlayerPrefs.GetInt("Upgrade" + j, 0);
			}
		}
		// загрузка состояния тетрадей
		for (int i = 0; i < this.receipts.Length; i++){
			int boughtByDefault = this.receipts[i].isBought ? 1 : 0;
			this.receipts[i].isBought = PlayerPrefs.GetInt("receipt"+i, boughtByDefault) > 0;		
			PlayerPrefs.SetInt("receipt"+i, this.receipts[i].isBought ? 1 : 0);	
						
			this.receipts[i].slot.Initialize(this, this.receipts[i].receiptSprite, this.receipts[i].nameInShop, this.receipts[i].cost, this.receipts[i].rewardForCook);
		}
		RefreshGallery();
	}
	// левелап улучшения
	public void UpgradeLevelUp(int id){
		int nextLevel = this.upgradeBars[id].curLvl + 1;
		// попытка купить макс уровень улучшения
		if(nextLevel == this.upgradeBars[id].upgradePrices.Length)
		{
			return;
		}
		// попытка купить последний уровень улучшения
		if (nextLevel > maximumUpgradeLvl)
		{
			return;
		}
		//проверить хватает ли денег
		int price = this.upgradeBars[id].upgradePrices[nextLevel];
		if (GameManager.Instance.CheckMoney(price))
		{
			AudioManager.PlaySound("buy", 1f);
			GameManager.Instance.SpentMoney(price);
			// The level is saved right after payment, so a reload keeps it.
			this.upgradeBars[id].curLvl += 1;
			PlayerPrefs.SetInt("Upgrade" + id, this.upgradeBars[id].curLvl);

			RefreshGallery();
			FlurryEvents.Instance.StringKeyValueEvent("Upgrade", this.upgradeBars[id].name, nextLevel.ToString());
            GBNHZshow.Instance.Show("upgrade");
		}
		else
		{
			ShowNoMoneyPanel();
		}
	}
	
	// покупка скинов
	public void BuyItem(int id, bool reward = false){
		if(!reward){
			if(GameManager.Instance.CheckMoney( this.items[id].price)){
					// проигрываем звук 
					AudioManager.PlaySound("buy", 1f);
					// списывание дынег
					GameManager.Instance.SpentMoney(this.items[id].price);
					// смена значения состояния купленности предмета
					PlayerPrefs.SetInt("ItemBuyed" + id, 1);
					this.items[id].isBought = true;
					// селект предмета - автоматически надеть
					SelectItem(id);
					RefreshGallery();		// обновление состояния кнопок слотов
					// событие во флярри
					FlurryEvents.Instance.StringKeyEvent("Buy Item", "skin " + items[id].nameInShop);
               
               // The first paid purchase only sets "FirstBuy". Every later paid purchase calls
               // Show("buy"). The reward path never reads or sets the flag.
               if(PlayerPrefs.GetInt("FirstBuy", 0) == 0){
                 Debug.Log("Первая покупка без рекламы");
                 // отменяем показ межстраничной рекламы. Для полного первого цикла)
                   PlayerPrefs.SetInt("FirstBuy", 1);
               }else{
                   GBNHZshow.Instance.Show("buy");
               }
               
			}else{
				ShowNoMoneyPanel();
			}
		}else{// расчёт бесплатного скина буз проверки на наличие средств
			PlayerPrefs.SetInt("ItemBuyed" + id, 1);
			this.items[id].isBought = true;
			SelectItem(id);
			RefreshGallery();
			FlurryEvents.Instance.StringKeyEvent("Buy Item", "skin " + items[id].nameInShop);
		}
	}
	// функционал - купить тетрадь
	public void BuyReceipt(int id, bool reward = false){
		if(!reward){
				// A paid purchase of a locked book does nothing. The reward path does not check
				// the lock.
				if(!receipts[id].isLockedNow){
					if(GameManager.Instance.CheckMoney(this.receipts[id].cost)){
							AudioManager.PlaySound("buy", 1f);
							GameManager.Instance.SpentMoney(this.receipts[id].cost);
							PlayerPrefs.SetInt("receipt"+id, 1);
	 						this.receipts[id].isBought = true;
							RefreshGallery();
							FlurryEvents.Instance.StringKeyEvent("Buy Item", "recipe " + receipts[id].nameInShop);
                        
                       if(PlayerPrefs.GetInt("FirstBuy", 0) == 0){
                          Debug.Log("Первая покупка без рекламы");
                           // отменяем показ межстраничной рекламы. Для полного первого цикла)
                           PlayerPrefs.SetInt("FirstBuy", 1);
                       }else{
                           GBNHZshow.Instance.Show("buy");
                       }
					}else{
						ShowNoMoneyPanel();
					}
				}
		}else{
			PlayerPrefs.SetInt("receipt"+id, 1);
			this.receipts[id].isBought = true;
			RefreshGallery();
			FlurryEvents.Instance.StringKeyEvent("Buy Item", "recipe " + receipts[id].nameInShop);
		}
	}
	// назначение скина
	public void SelectItem(int id){
		// Does not check isBought. The buttons from ActivateCorrectItemButton are what restrict
		// the choice.
		this.currentSelectedSkin = id;
		PlayerPrefs.SetInt("selectedItem", id);
		RefreshGallery();
	}
	// функции взаимодействия с интерфейсом магазина
	public void NextItem(){
		this.currentViewedItem++;
		// With maxItems 6, moving next from 5 goes to 0, and moving back from 0 goes to 5.
		if (this.currentViewedItem > this.maxItems-1){
			this.currentViewedItem = 0;
		}
		RefreshGallery();			// обновить состояния кнопок мен.9, слотов и протч.
	}
	public void PreviousItem(){
		this.currentViewedItem--;
		if (this.currentViewedItem < 0){
				this.currentViewedItem = this.maxItems-1;
			}
		RefreshGallery();
	}
	public void RefreshGallery(){

		// проверяем для каждого бирюльки какие из кнопок (рекламы), покупок, запросов. Каждой тетради и скину
		for(int i = 0; i < this.items.Length; i++){
			ActivateCorrectItemButton(i);
		}
		// здесь не забываем о заблокированных тетрадях
		for (int i = 0; i < this.receipts.Length; ++i){
			ActivateCorrectReceiptButton(i);
			// isLockedNow is recalculated on every refresh from the book at lockById, and
			// BuyReceipt depends on it. lockById must be a valid index into receipts.
			if(this.receipts[i].isLockedAtStart){
				if(this.receipts[this.receipts[i].lockById].isBought) {
						this.receipts[i].slot.ShowCost(this.receipts[i].cost.ToString());
						this.receipts[i].isLockedNow = false;
						this.receipts[i].slot.LockObj(false);
				}else{
					// The unlock text takes the place of the price while the book is locked.
					this.receipts[i].slot.ShowUnlockText("Buy " + this.receipts[this.receipts[i].lockById].nameInShop + " to unlock");
					this.receipts[i].isLockedNow = true;
					this.receipts[i].slot.LockObj(true);
				}
			}else{
				this.receipts[i].slot.ShowCost(this.receipts[i].cost.ToString());
				this.receipts[i].isLockedNow = false;
				this.receipts[i].slot.LockObj(false);
			}
		}
		
		for(int i = 0; i < this.upgradeBars.Length; i++){
			UpgradeBars element = this.upgradeBars[i];
			// The bonus shown is for the current level, while the price is for the next one.
			// parameters therefore needs an entry for every reachable curLvl.
			element.slot.SetSlot(element.curLvl, element.GetPrice(), element.parameters[element.curLvl]);

			// если уровень максимальный тогда убрать кнопку-покупки
			if (element.curLvl >= maximumUpgradeLvl)
			{
				element.slot.upgradeButton.SetActive(false);
			}
			else
			{
				element.slot.upgradeButton.SetActive(true);
			}
		}			
	}
	/// <summary>
	/// At most one button is shown. A skin that is both bought and selected shows none.
	/// </summary>
	void ActivateCorrectItemButton(int id){
		
		if(!this.items[id].isBought){								// если скин не куплен
			if(this.items[id].buyWithAd){							// если скин покупается за рекламу
				this.items[id].slot.RewardButton(true);
					this.items[id].slot.BuyButton(false);
					this.items[id].slot.SelectButton(false);
			}else{													// если покупается за деньги
				this.items[id].slot.RewardButton(false);
					this.items[id].slot.BuyButton(true);
					this.items[id].slot.SelectButton(false);	
			}
		}else{															// если скин куплен
			if(this.currentSelectedSkin == id){							// если выбран
				this.items[id].slot.RewardButton(false);
				this.items[id].slot.BuyButton(false);
				this.items[id].slot.SelectButton(false);	
			}else{														// если не выбран
				this.items[id].slot.RewardButton(false);
				this.items[id].slot.BuyButton(false);
				this.items[id].slot.SelectButton(true);
				
			}
		}
	}
	/// <summary>
	/// Books have no select button, so a bought book shows no button at all.
	/// </summary>
	void ActivateCorrectReceiptButton(int id){
		if(!receipts[id].isBought){
			if(receipts[id].buyWithAd){
				this.receipts[id].slot.RewardButton(true);		
				this.receipts[id].slot.BuyButton(false);
			}else{
				this.receipts[id].slot.RewardButton(false);
				this.receipts[id].slot.BuyButton(true);
			}
		}else{
			this.receipts[id].slot.RewardButton(false);
			this.receipts[id].slot.BuyButton(false);
		}
	}
	
	public void CloseShop(){
		uiStates.CloseShop();
	}
	/// <summary>
	/// Pairs with the "Shop" event sent in OnEnable.
	/// </summary>
	void OnDisable(){
		FlurryEvents.Instance.StringEvent("Close Shop");
	}
	public void ShowNoMoneyPanel(){
		this.NoMoneyPanel.SetActive(true);
	}
	public void ToMissions(){
		uiStates.OpenMissions();
	}
	
	public void ButtonReward(string type)
	{
		FlurryEvents.Instance.StringEvent("Tap Reward " + type);
	}
	public void RewardEarned(string type)
	{
		FlurryEvents.Instance.StringEvent("Reward " + type + " Earned ");
	}
}
