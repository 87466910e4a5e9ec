using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The abilities tab of the store.
/// </summary>
public class AbilitiesController : MonoBehaviour {
	public static AbilitiesController instance;
	public GameObject[] _ListObjTab;
	public GameObject _imgNew;
	public Text _lbNew;

	void Awake () {
		AbilitiesController.instance = this;
	}

	/// <summary>
	/// Opening this tab closes the other two.
	/// </summary>
	public void setTab(bool _isOn) {
		_ListObjTab[0].SetActive(_isOn);
		_ListObjTab[1].SetActive(!_isOn);
		if(_isOn) {
			PowerUpController.instance.setTab(false);
			UtilitiesController.instance.setTab(false);
			Data._IndexCurrentPageStore = (int)PageStore.ABILITIES;
		}
	}

	public void LoadNew() {
		_imgNew.SetActive(Data._SumAbilities > 0);
		_lbNew.text = Data._SumAbilities + "";
	}

	public void HideNew() {
		_imgNew.SetActive(false);
	}
}
