/*
 * Singly linked list of ints. add walks from primero to the last node to append, so each add is
 * linear in length, which counts every add.
 */
using UnityEngine;

public class ListaLigada
{
	public Nodo primero;
	//var del tamano
	public int length;
	
	//nodos auxiliares
	private Nodo _aux;
	private Nodo _nuevo;
	
	public ListaLigada()
	{
	    primero = null;
	    _aux = null;
		length = 0;
	}
	public void add(int _x)
	{
		_nuevo = new Nodo(_x);
		if(this.primero == null)
		{
			this.primero = _nuevo;
		}
		else
		{
			_aux = this.primero;
			while(_aux.siguiente != null)
			{
				_aux = _aux.siguiente;
			}
			_aux.siguiente = _nuevo;
		}
		this.length++;
	}
}
