/*
 * Describes a person as the search API returns it, with optional names, category, owner group,
 * profile picture, contracts and traits. Identity is PersonId alone: Equals, GetHashCode and both
 * operators compare only that number, so two instances with different names but the same id are
 * equal.
 */
using System;

namespace Jalbeno.WebCore.Api.Data {
	public class Person : IEquatable<Person> {
		public int PersonId { get; set; }

		public string? FirstName { get; set; }

		public string? LastName { get; set; }

		public string? SearchName { get; set; }

		public string? CivilFirstName { get; set; }

		public string? CivilLastName { get; set; }

		public string? AcademicTitle { get; set; }

		public ContactCategory? ContactCategory { get; set; }


		public string? PersonnelNumber { get; set; }

		public OwnerGroup? Owner { get; set; }

		public FileAttachment? ProfilePicture { get; set; }

		public PersonContract[]? Contracts { get; set; }

		public PersonTrait[]? Traits { get; set; }


		public bool Equals(Person? other)
		{
			if (other is null) {
				return false;
			}

			if (ReferenceEquals(this, other)) {
				return true;
			}

			return other.PersonId == PersonId;
		}

		public override bool Equals(object? obj)
		{
			return Equals(obj as Person);
		}

		public override int GetHashCode()
		{
			return PersonId;
		}

		public static bool operator ==(Person? left, Person? right)
		{
			// The static object.Equals returns true for two nulls and false for one null, and
			// otherwise calls the Equals(object) override.
			return Equals(left, right);
		}

		public static bool operator !=(Person? left, Person? right)
		{
			return !Equals(left, right);
		}
	}
}
