#region World similarity traits algorithms

#region Interface
/// <summary>
/// Declared outside any namespace and without an access modifier, so it is internal to this
/// assembly and sits in the global namespace.
/// </summary>
interface ISimilarity
{
    /// <summary>
    ///     Measure the similarity between 2 strings.
    /// </summary>
    /// <remarks>
    ///     Similarity is defined in terms of an edit distance function - the smaller the distance, the greater the similarity.
    /// </remarks>
    /// <param name="string1">The string to be compared to string2</param>
    /// <param name="string2">The string against which to compare string1</param>
    /// <returns>
    ///     Between 0 and 1 inclusive, where 0 equates to no similarity and 1 is an exact match.
    /// </returns>
    float GetSimilarity(string string1, string string2);
}

#endregion

#endregion

namespace ACHparser.Classes
{
    /// <summary>
    /// Same shape as ISimilarity.GetSimilarity, so that method can be passed wherever a Similarity
    /// delegate is expected.
    /// </summary>
    public delegate float Similarity(string s1, string s2);
}
