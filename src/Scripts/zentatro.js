// Client functions that the pages' code calls.

function NavigateTargetByReference(url, target, options) {
	window.location.href = url;
}

function InitializeClient() {
	var inputs = document.querySelectorAll('input[data-mask]');
	for (var i = 0; i < inputs.length; i++)
		OnMaskBlur(inputs[i]);
}

function RegisterClientValidateScript() {
	var inputs = document.querySelectorAll('input[data-validation-message]');
	for (var i = 0; i < inputs.length; i++)
		inputs[i].onchange = function () {
			this.title = this.value ? '' : this.getAttribute('data-validation-message');
			this.style.borderColor = this.value ? '' : 'red';
		};
}

// Applies the mask that Mask.SetMask put on the input, as Mask.ApplyMask does on the server.
function OnMaskBlur(input) {
	input = input || window.event.target;
	var mask = input.getAttribute('data-mask'), text = input.value, digits = '';
	if (mask.indexOf('@!') == 0) {
		input.value = text.toUpperCase();
		return;
	}
	for (var i = 0; i < text.length; i++) {
		if (text.charAt(i) >= '0' && text.charAt(i) <= '9')
			digits += text.charAt(i);
		else if (mask.indexOf(text.charAt(i)) < 0)
			return;
	}
	if (!digits || digits.length > mask.split('9').length - 1)
		return;
	if (input.getAttribute('data-numeric') && digits.length < mask.split('9').length - 1) {
		while (mask.split('9').length - 1 > digits.length)
			mask = mask.substring(mask.indexOf('9') + 1);
		mask = mask.substring(mask.indexOf('9'));
	}
	var result = '', next = 0;
	for (var j = 0; j < mask.length && next < digits.length; j++)
		result += mask.charAt(j) == '9' ? digits.charAt(next++) : mask.charAt(j);
	input.value = result;
}
