/*
 * Adds to ICloneable a method returning an int hash of serialized properties.
 */
using System;

public interface IPropertyBackingFieldCompatible : ICloneable
{
	int GetSerializedPropertiesHash();
}
