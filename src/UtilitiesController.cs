using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The utilities tab of the store.
/// </summary>
public class UtilitiesController : MonoBehaviour {
	public static UtilitiesController instance;
	public GameObject[] _ListObjTab;
	public GameObject _imgNew;
	public Text _lbNew;

	void Awake () {
		UtilitiesController.instance = this;
	}

	/// <summary>
	/// Opening this tab closes the other two.
	/// </summary>
	public void setTab(bool _isOn) {
		_ListObjTab[0].SetActive(_isOn);
		_ListObjTab[1].SetActive(!_isOn);
		if(_isOn) {
			PowerUpController.instance.setTab(false);
			AbilitiesController.instance.setTab(false);
			Data._IndexCurrentPageStore = (int)PageStore.UNILITI;
		}
	}

	public void LoadNew() {
		_imgNew.SetActive(Data._SumUtilities > 0);
		_lbNew.text = Data._SumUtilities + "";
	}

	public void HideNew() {
		_imgNew.SetActive(false);
	}
}
