// The kinds and states that a hidden-object level's items and buttons take.
public enum ITEM_TYPE { Normal, Custom }
public enum ItemButtonImage { Hidden, Found }
public enum CURRENCY { None, Gem, Egg, Star, Custom, Obscured, Hotspot }
public enum BoxPosType { None, Left, Right, Top, Bottom }
public enum Motion { Idle, Moving }
public enum FocusStep { None, Panning, Focused }
public delegate void CloseHandler();
