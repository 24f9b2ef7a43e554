/*
 * Lists three enable options, numbered 0 to 2, from doing nothing to ignoring disabled state.
 */
namespace AnimationOrTween
{
	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}
}
