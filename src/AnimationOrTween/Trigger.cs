/*
 * Lists the trigger modes; with no explicit values they number from zero in declaration order.
 */
namespace AnimationOrTween
{
	/// <summary>
	/// Different trigger modes.
	/// </summary>

	public enum Trigger
	{
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}
}
