/*
 * Holds a theme's number, name, stage name and maximum stage count; ToString reports only the name
 * and maxStage.
 */
using UnityEngine;

public class ThemeData
{
    public int themeNumber = 1;
    public string name = "";
    public string stageName = "";
	public int maxStage = 1;

	public ThemeData(int themeNumber, string name, string stageName,int maxStage)
	{
		this.themeNumber = themeNumber;
		this.name = name;
        this.stageName = stageName;
		this.maxStage = maxStage;
	}

    public override string ToString()
    {
        return "name = " + this.name+", maxStage = "+this.maxStage;
    }
}
