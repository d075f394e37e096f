namespace DataLayer.EntitiesBusiness
{
	/// <summary>
	/// Пользователь или компания сайта (поле UserOrCompany).
	/// </summary>
	public class SiteMember
	{
		public SiteMember(int id)
		{
			Id = id;
		}

		/// <summary>
		/// По логину пользователя, иначе компании; Id = 0, если логин не найден.
		/// </summary>
		public SiteMember(string login)
		{
			Member member = Member.GetMemberByLogin(login);
			if (member != null)
			{
				Id = member.Id;
				return;
			}
			Company company = Company.GetCompanyByLogin(login);
			if (company != null)
				Id = company.Id;
		}

		public int Id { get; private set; }
	}
}
