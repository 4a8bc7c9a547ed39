/*
 * A serializable item record keyed by the int ID from DataModel, holding stats, prices, type tags
 * and skill names; Clone builds a separate copy through the full constructor.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class KnapsackItem : DataModel<int>
{
    public Sprite sprite;
    public string Name;
    public int ATK;
    public int Crit;
    public int Speed;
    public int Armor;
    public int ArmorMAX;
    public int MAXHP;
    public int Dodge;
    public int Accuracy;
    public bool Remote;
    public string Des;
    public string[] Skills;
    public int BuyPrice;
    public int SellPrice;
    public KnapsackItemType ItemType;
    public EquipType equipType;
    public AttackType attackType;

    /// <summary>
    /// Leaves every field at its default, so Armor starts at 0 here, unlike with the full
    /// constructor.
    /// </summary>
    public KnapsackItem()
    {

    }

    public KnapsackItem(int ID,string Name, int ATK, int Crit, int Speed, int ArmorMAX, int MAXHP,
        int Dodge,int Accuracy, bool Remote, string Des, string[] Skills, KnapsackItemType ItemType, EquipType equipType,AttackType attackType,int BuyPrice,int SellPrice)
    {
        this.ID = ID;
        this.Name = Name;
        this.ATK = ATK;
        this.Crit = Crit;
        this.Speed = Speed;
        this.ArmorMAX = ArmorMAX;
        this.MAXHP = MAXHP;
        this.Dodge = Dodge;
        this.Accuracy = Accuracy;
        this.Remote = Remote;
        this.Des = Des;
        this.Skills = Skills;
        this.ItemType = ItemType;
        this.equipType = equipType;
        this.attackType = attackType;
        this.SellPrice = SellPrice;
        this.BuyPrice = BuyPrice;
        // Armor isn't a parameter; every item built here starts with Armor equal to ArmorMAX.
        Armor = ArmorMAX;
    }

    public KnapsackItem Clone()
    {
        // Since this goes through the constructor, the clone's Armor is reset to ArmorMAX whatever
        // the source's Armor was, and Skills is the same array object, not a copy.
        return new KnapsackItem(ID, Name, ATK, Crit, Speed, ArmorMAX, MAXHP, Dodge, Accuracy, Remote, Des, Skills,ItemType,
            equipType,attackType,BuyPrice,SellPrice) {
            sprite = this.sprite
        };
    }
}
