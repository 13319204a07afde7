using UnityEngine;

public class SightAimInformation : MonoBehaviour 
{
 
	public Vector3 AimPos;					//Nisan noktasýnýn konumu
	public GameObject Gun;					//Bu scripti kullanan oyun nesnesi
	public float Sensitivity = 2;			//Normal oyun genel hassasiyeti
	public bool AutoSensitivity = true;		//Otomatik hassasiyet
	public float Zoom= 60;					//Normal oyun genel açýsý
	public float SniperZoom = 60;			//Keskin niþancý namlusu için oyun açýsý
	public bool ZoomCam;					//Zoom yapýldýðýnda keskin niþancý namlusunun gözükmesi
	
	public virtual void Update () 
	{
		// The value is pushed to ScopeZoom before the override below, so ScopeZoom sees the
		// previous frame's value.
		ScopeZoom.FieldOfView = SniperZoom;

		if(!ZoomCam)
			SniperZoom = 12;

		if(AutoSensitivity)
			Sensitivity = SniperZoom / 3 - Zoom / 50;
	}
}
