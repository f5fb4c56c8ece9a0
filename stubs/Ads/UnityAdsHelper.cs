// Stand-in for the Unity Ads sample helper script (UnityAdsHelper). There is no ad network here, so
// ShowAd answers "failed"; only a test sets Respuesta to make it answer finished or skipped.
public static class UnityAdsHelper
{
	public enum Resultado
	{
		Fallido,
		Terminado,
		Omitido,
	}

	/// <summary>The answer ShowAd gives. Tests only; the program leaves it at Fallido.</summary>
	public static Resultado Respuesta = Resultado.Fallido;

	public static void ShowAd(string zoneID, System.Action handleFinished, System.Action handleSkipped, System.Action handleFailed)
	{
		switch (Respuesta)
		{
			case Resultado.Terminado:
				handleFinished();
				break;
			case Resultado.Omitido:
				handleSkipped();
				break;
			default:
				handleFailed();
				break;
		}
	}
}
