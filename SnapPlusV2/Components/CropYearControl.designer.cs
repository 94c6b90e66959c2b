namespace SnapPlusV2.Components
{
	public delegate void CropYearControlEnterCallbackType(int year);
}
