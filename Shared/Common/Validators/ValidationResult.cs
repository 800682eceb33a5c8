/*
 * Outcome of a check: whether it passed, plus a reason that defaults to empty text.
 */
namespace Shared.Common.Validators;

public record ValidationResult(bool IsValid, string Reason = "");
