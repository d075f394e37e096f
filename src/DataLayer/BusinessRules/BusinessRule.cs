namespace DataLayer.BusinessRules
{
	/// <summary>
	/// Правило проверки одного свойства сущности.
	/// </summary>
	public abstract class BusinessRule
	{
		protected BusinessRule(string propertyName)
		{
			PropertyName = propertyName;
		}

		public string PropertyName { get; private set; }

		public string ErrorMessage { get; protected set; }

		/// <summary>
		/// Значение свойства PropertyName; для несуществующего свойства бросает исключение.
		/// </summary>
		protected object GetPropertyValue(BaseEntity baseEntity)
		{
			return baseEntity.GetType().GetProperty(PropertyName).GetValue(baseEntity, null);
		}

		public abstract bool Validate(BaseEntity baseEntity);
	}
}
