// Stand-in for the MOGA controller SDK: whether a controller is connected (the host says so).
public static class MOGACheck
{
	public static bool MOGA_Detected;
}
