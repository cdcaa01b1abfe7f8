/*
 * The ad banner strip's size in screen pixels; no banner shows here, so both stay 0 unless set.
 */
public static class MBanner
{
	public static float width;

	public static float height;
}
