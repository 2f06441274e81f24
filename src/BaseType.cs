/*
 * Wraps one value; only the property matching the constructor used is set, and the rest keep their
 * defaults.
 */
using UnityEngine.UI;
using UnityEngine;
using RAT;

public class BaseType
{
    public int intVal { get; }
    public float floatVal { get;  }
    public string stringVal { get;  }
    public double doubleVal { get; }
    public byte byteVal { get; }
    public short shortVal { get; }
    public object objectVal { get; }


    /// <summary>
    /// Literal 5 picks this overload, 5f picks float and 5.0 picks double, while short and byte
    /// need a cast.
    /// </summary>
    public BaseType(int val) { intVal = val; }
    public BaseType(float val) { floatVal = val; }
    public BaseType(string val) { stringVal = val; }
    public BaseType(double val) { doubleVal = val; }
    public BaseType(short val) { shortVal = val; }
    public BaseType(byte val) { byteVal = val; }

    public BaseType(object val) { objectVal = val; }

}
