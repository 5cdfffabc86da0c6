using UnityEngine;

//Defines sub item (audio clips, texturas etc) selection mode.
public enum AudioPickSubItemMode {
	/// <summary>
	/// Disabled is 0, so the default value of this enum disables selection.
	/// </summary>
	Disabled = 0,
	Random = 1,
	RandomNotSameTwice = 2,
	Sequence = 3,
	SequenceWithRandomStart = 4,
	AllSimultaneously = 5,
	TwoSimultaneously = 6, // Two each time
	StartLoopSequenceWithFirst = 7 // Ex: Start, Loop, Finish. Start will play only after prvios one have finished.
}
