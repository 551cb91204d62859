// Battle camera zoom mode; saved as an int under "CamZoomMode".
public enum fcE_CAM_ZOOM_TYPE
{
	Auto = 0,
	ZoomIn = 1,
	ZoomOut = 2,
}
