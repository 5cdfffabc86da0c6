using UnityEngine;

/// <summary>
/// RESULT_OK is -1, so a default zero value means canceled, not success.
/// </summary>
public enum AdroidActivityResultCodes {						

	/**
	 * Standard activity result: operation succeeded. 
	 */
	RESULT_OK =-1,

	/**
	 * Standard activity result: operation canceled. 
	 */
	RESULT_CANCELED=0,
	
	/**
	 * Start of user-defined activity results.
	 */
	RESULT_FIRST_USER=1
}
