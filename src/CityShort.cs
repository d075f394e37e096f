using System;

/// <summary>
/// Holds only the id and title of a city.
/// </summary>
public class CityShort
{
    public int Id { get; set; }

    public String Title { get; set; }
}
