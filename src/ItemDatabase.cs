/*
 * Holds one material per item kind, each assigned in the Inspector, with names and order matching
 * ItemContainer.ItemType except that Note has no material here.
 */
using UnityEngine;

public class ItemDatabase : MonoBehaviour 
{
	/// <summary>
	/// The first four materials match the quickslot item types, which ItemContainer counts up
	/// instead of placing in an inventory slot.
	/// </summary>
	public Material Battery;
	public Material Flares;
	public Material Flashbang;
	public Material Lockpick;
	
	//Consumables
	public Material CaffeineFreeSoda;
	public Material HappySunCola;
	public Material GreenTea;
	public Material HappySunColaExtreme;
	public Material WarmCoffee;
	public Material CaffeinePills;
	public Material HardCandy;
	public Material SqueekToy;
	public Material Lighter;
	public Material Flashlight;
	public Material Crowbar;
	public Material Rope;
	public Material Radio;
	
	//Key items
	public Material PartyKey;
	public Material Locket;
	public Material DoctorKey;
	public Material Heart;
	
	//Custom items
	public Material CustomItem1;
	public Material CustomItem2;
	public Material CustomItem3;
	public Material CustomItem4;
	
	// Use this for initialization
	void Start () 
	{

		
	}
	
	void ItemDescription () {}
	
	// Update is called once per frame
	void Update () {}
}
