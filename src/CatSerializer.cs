/*
 * Pairs a list of cats with DateTime.Now taken at construction; the parameterless constructor
 * leaves both at their defaults.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class CatSerializer
{
    public List<Cat> catData { get; set; }
    public DateTime appPauseTime { get; set; }

    public CatSerializer()
    {
    }

    public CatSerializer(List<Cat> cats)
    {
        catData = cats;
        appPauseTime = System.DateTime.Now;
    }
}
