// The inspector choices of TsAdsManager.
public enum AMPosition { Top, Bottom }

public enum GameType { Game2D, Game3D }

public enum AccountName { Default }
