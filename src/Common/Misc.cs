namespace Common
{
	public static class Misc
	{
		/// <summary>
		/// Форма слова для числа: 1 комментарий, 2 комментария, 5 комментариев.
		/// </summary>
		public static string PluralForm(int count, string form1, string form2, string form5)
		{
			int n = System.Math.Abs(count) % 100;
			if (n >= 11 && n <= 19)
				return form5;
			n = n % 10;
			if (n == 1)
				return form1;
			if (n >= 2 && n <= 4)
				return form2;
			return form5;
		}
	}
}
