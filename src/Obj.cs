/*
 * Holds a grid piece's flags and plays its moves as coroutines: a one-cell slide in 0.2 s, a
 * 5-unit rise in 2 s, and a crumble that drops 2 units and destroys the piece 0.3 s later; the
 * exit light is switched directly.
 */
using UnityEngine;
using System.Collections;

public class Obj : MonoBehaviour
{
	public int sizeX = 1;
	public int sizeY = 1;
	public bool moveable;
	public bool crumble;
	public bool sensor;

	public bool IsCrumble()
	{
		return crumble;
	}

	public bool IsSensor()
	{
		return sensor;
	}

	//MOVE ONE CELL
	public void Move(string dir, bool pushed)
	{
		// Left and right change x, down and up change z; any other dir slides to the same cell.
		Vector3 to = transform.position;
		if(dir == "left"){to.x -= 1;}
		if(dir == "right"){to.x += 1;}
		if(dir == "down"){to.z -= 1;}
		if(dir == "up"){to.z += 1;}
		StartCoroutine(Slide(to, 0.2f));
	}

	public void StartCrumble()
	{
		StartCoroutine(Fall());
	}

	public void RiseUp(bool up)
	{
		StartCoroutine(Slide(transform.position + new Vector3(0, 5, 0), 2.0f));
	}

	public void ExitActivate(bool open)
	{
		GetComponent<Light>().enabled = open;
	}

	private IEnumerator Slide(Vector3 to, float time)
	{
		Vector3 from = transform.position;
		for(float t = 0; t < time; t += Time.deltaTime)
		{
			transform.position = from + (to - from) * (t / time);
			yield return null;
		}
		transform.position = to;
	}

	private IEnumerator Fall()
	{
		StartCoroutine(Slide(transform.position + new Vector3(0, -2, 0), 0.2f));
		yield return new WaitForSeconds(0.3f);
		Destroy(gameObject);
	}
}
