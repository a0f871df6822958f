using UnityEngine;

/// <summary>
/// The game's information page; its "Close" button closes it.
/// </summary>
public class InfoDialog : PopupBoxBase
{
	public static void ShowDialog()
	{
		InfoDialog dlg = WJUtils.InstantiatePrefab("UI/Game/Prefabs/InfoDialog", GameObject.Find("UI Root"), true).AddComponent<InfoDialog>();
		dlg.name = "InfoDialog";
		dlg.Show(null);
	}

	protected override void SuperStart()
	{
		base.SuperStart();
		WJUtils.FindComponent<UIButton>(gameObject, "Close").onClick.Add(new EventDelegate(() => Hide(null, true)));
	}
}
