/*
 * Base type for data rows; each row clones itself through a typed Copy.
 */
using UnityEngine;

public abstract class DataModel 
{
    public abstract T Copy<T>() where T : DataModel;
}
