namespace DataLayer.EntitiesBusiness
{
    /// <summary>
    /// The values are fixed identifiers and must keep these numbers.
    /// </summary>
    public enum MemberType
    {
        /// <summary>
        /// Обычный пользователь
        /// </summary>
        Default = 1717,

        /// <summary>
        /// Пользователь pro
        /// </summary>
        Pro = 1718
    }
}
