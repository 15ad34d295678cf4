/*
 * One list node holding an int; siguiente stays null until another node is appended.
 */
using UnityEngine;

public class Nodo
{
    public Nodo siguiente;
    public int num;
 
	public Nodo(int _x)
	{
	    num = _x;
	    siguiente  = null;
	}
}
