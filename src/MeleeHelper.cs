/*
 * Extension methods that copy an array into a list and back, element by element; null or empty
 * input gives an empty, non-null result.
 */
using System.Collections.Generic;
public static class MeleeHelper {

    //extensions library for converting from list to array etc
    public static List<T> vToList<T>(this T[] array)
    {
        List<T> list = new List<T>();

        if (array == null || array.Length == 0)
            return list;

        for (int i = 0; i < array.Length; i++)
            list.Add(array[i]);

        return list;
    }

    public static T[] vToArray<T>(this List<T> list)
    {
        // A null list yields a zero-length array rather than null.
        T[] array = new T[list != null ? list.Count : 0];

        if (list == null || list.Count == 0)
            return array;

        for (int i = 0; i < list.Count; i++)
            array[i] = list[i];

        return array;

    }

}
