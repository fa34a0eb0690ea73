/*
 * Tells whether a model passed validation, with the FluentValidation result holding the details.
 */
using FluentValidation.Results;

namespace FenvaRex.Domain.Models.Interfaces
{
	public interface IModel
	{
		bool IsValid { get; }
		ValidationResult ValidationResult { get; }
	}
}
