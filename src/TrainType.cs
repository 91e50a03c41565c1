// The kinds of training in the train house.
public enum TrainType
{
	TRAIN_TYPE_NORMAL,
	TRAIN_TYPE_SPECIAL
}
