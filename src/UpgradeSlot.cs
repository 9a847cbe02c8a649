using UnityEngine.UI;
using UnityEngine;

/// <summary>  класс представляющий собой слоты отображения для апгрейдов </summary>
public class UpgradeSlot : MonoBehaviour{

		public Text upgradeName;					//	поля всевозможной информации )
		public Text upgradeDescriptionText;
		public string upgradeDescription;
		public string parameterPrefix;
		public GameObject upgradeButton;				//	кнопка
		public Text costText;
        public GameObject moneySymbol;						// сипмол монет, как отдельный объект
		public Image[] segments;					// массив звездочек или каких-то объекта, нащиты. урованей
		public Sprite activeSegment;
		public Sprite notActiveSegment;
		
		/// <summary> метод инициализации данных слота. первоначальная заливка </summary>
		public void Initialize(string _name, string _description, string _parameterPrefix){
              parameterPrefix = _parameterPrefix;
              upgradeName.text = _name;
              upgradeDescription = _description;
		}
		/// <summary> установка слота с данными текущего уровня </summary>
		public void SetSlot(int lvl, int newCost, int parameter){

		 // parameterPrefix is appended after the value. "Stars +", 5 and "%" give "Stars +5%".
		 upgradeDescriptionText.text = this.upgradeDescription + parameter + this.parameterPrefix;//перезагрузка описания для корректности отображаемости значений
		 costText.text = newCost.ToString();										//перезагрузка надписи стоимости второго уровня
         // A cost of 0 is what GetPrice returns at the last level, so the price and coin icon are
         // hidden then.
         costText.gameObject.SetActive(newCost > 0); //показать объекты, если стоимость неравна 0
         moneySymbol.gameObject.SetActive(newCost > 0);
         SetSegmentsActive(lvl);														// обновление визуализации нащитков прогресса улучшения
		}
		/// <summary> установка звездного прогресса внизу слота </summary>
		void SetSegmentsActive(int counts){
		for(int i=0; i < this.segments.Length; i++){
				if(i < counts){
						this.segments[i].sprite = this.activeSegment;
				}else{
						this.segments[i].sprite = this.notActiveSegment;
				}
			}
		}
}
