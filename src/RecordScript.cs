/*
 * An empty MonoBehaviour whose constructor, Start and Update do nothing, so attaching it adds no
 * behaviour.
 */
using UnityEngine;

public class RecordScript : MonoBehaviour
{
	//--------------------------------------------------------------------------
	public RecordScript()
	{
	}
	//--------------------------------------------------------------------------
	void Start(){
	}
	//--------------------------------------------------------------------------
	void Update(){
	}
}
