/*
 * Shows a feedback dialog with a text field that moves between two positions next to a hint label,
 * and that refuses edits while the view model is sending. Each edit fires three hooks in order.
 * Before the change, the field's state is saved into a memento. During the change, that saved
 * state is restored if a request is in flight. After the change, the field moves down under the
 * label when it has text, or back up beside the label when it is empty. The handlers are attached
 * and detached through the base fragment's AttachEvents and DetachEvents.
 */
using Android.Runtime;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Transitions;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Menu;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.Mementos;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.UILibrary.TextInputs;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using SOLRIRO.FenvaRex.Common.Extensions;

namespace FenvaRex.Mobile.Droid.Fragments.Menu;

[CiDialogPresentation(
    true,
    null,
    false,
    Resource.Attribute.fragment_enter_animation,
    Resource.Attribute.fragment_exit_animation,
    Resource.Attribute.fragment_enter_animation,
    Resource.Attribute.fragment_exit_animation,
    int.MinValue,
    false,
    Cancelable = true,
    AddToBackStack = false,
    ActivityHostViewModelType = typeof(ShellViewModel))]
[Register("fenvarex.mobile.droid.fragments.FeedbackFragment")]
public class FeedbackFragment
    : FadeInOutAlphaFragment<FeedbackViewModel>
{
    /// <summary>
    /// Holds the field's state as captured just before each change, so that an edit made during a
    /// send can be rolled back.
    /// </summary>
    private readonly EditTextMemento _editTextMemento = new();
    /// <summary>
    /// True while the field sits below the label. It starts false, which matches the empty-text
    /// layout, and guards both move methods so each layout change runs only once per switch.
    /// </summary>
    private bool _editTextIsDown;

    public override bool ShouldShowKeyboardOnStart => true;

    protected override int FragmentId => Resource.Layout.fragment_feedback;

    protected override bool ShouldShowBottomNavigationBar => false;

    private CiSimpleEditText FeedbackEditText => FindViewById<CiSimpleEditText>(Resource.Id.feedback_edit_text)!;

    private ConstraintLayout FeedbackConstraintLayout => FindViewById<ConstraintLayout>(Resource.Id.feedback_constraint_layout)!;

    private CiTextView HintLabel => FindViewById<CiTextView>(Resource.Id.label)!;

    private int SmallMargin => Resources!.GetDimensionPixelSize(Resource.Dimension.fenvarex_small_margin);

    private int None => Resources!.GetDimensionPixelSize(Resource.Dimension.fenvarex_none);

    public override void OnResume()
    {
        base.OnResume();

        // Focuses the field on every resume, not only on the first start.
        FeedbackEditText.RequestFocus();
    }

    protected override void AttachEvents()
    {
        base.AttachEvents();

        AttachEventToFeedbackEditText();
    }

    protected override void DetachEvents()
    {
        base.DetachEvents();

        DetachEventFromFeedbackEditText();
    }

    private void AttachEventToFeedbackEditText()
    {
        FeedbackEditText.BeforeTextChanged += FeedbackEditTextOnBeforeTextChanged;
        FeedbackEditText.AfterTextChanged += FeedbackEditTextOnAfterTextChanged;
        FeedbackEditText.TextChanged += FeedbackEditTextOnTextChanged;
    }

    private void DetachEventFromFeedbackEditText()
    {
        FeedbackEditText.BeforeTextChanged -= FeedbackEditTextOnBeforeTextChanged;
        FeedbackEditText.AfterTextChanged -= FeedbackEditTextOnAfterTextChanged;
        FeedbackEditText.TextChanged -= FeedbackEditTextOnTextChanged;
    }

    private void FeedbackEditTextOnTextChanged(object? sender, Android.Text.TextChangedEventArgs e)
    {
        // When no request is being sent, edits pass through unchanged.
        if (!ViewModel.IsSendingRequest)
        {
            return;
        }

        // The handlers are detached around the restore because restoring changes the text. Without
        // this, the same handlers would fire again and save and restore the state recursively.
        DetachEventFromFeedbackEditText();
        _editTextMemento.Restore(FeedbackEditText);
        AttachEventToFeedbackEditText();
    }

    private void FeedbackEditTextOnBeforeTextChanged(object? sender, Android.Text.TextChangedEventArgs e)
    {
        _editTextMemento.Save(FeedbackEditText);
    }

    private void FeedbackEditTextOnAfterTextChanged(object? sender, Android.Text.AfterTextChangedEventArgs e)
    {
        var text = e.Editable;
        // A null Editable counts as empty. For example, deleting the last character leaves "", so
        // the field moves back up.
        if (text?.ToString().IsNullOrEmpty() ?? true)
        {
            MoveEditTextUp();
            return;
        }

        MoveEditTextDown();
    }

    private void MoveEditTextDown()
    {
        if (_editTextIsDown)
        {
            return;
        }

        _editTextIsDown = true;

        // The label takes its focused style for as long as the field holds text.
        HintLabel.State = CiTextView.CiTextStates.Focused;

        var constraintSet = new ConstraintSet();
        constraintSet.Clone(FeedbackConstraintLayout);
        // Pins the field's top to the label's bottom with the None margin, so the field sits
        // directly under the label.
        constraintSet.Connect(Resource.Id.feedback_edit_text, ConstraintSet.Top, Resource.Id.label, ConstraintSet.Bottom, None);
        constraintSet.ApplyTo(FeedbackConstraintLayout);

        TransitionManager.BeginDelayedTransition(FeedbackConstraintLayout);
    }

    private void MoveEditTextUp()
    {
        if (!_editTextIsDown)
        {
            return;
        }

        _editTextIsDown = false;

        // Returns the label to its non-focused style once the text is gone.
        HintLabel.State = CiTextView.CiTextStates.NonFocused;

        var constraintSet = new ConstraintSet();
        constraintSet.Clone(FeedbackConstraintLayout);
        // With no text, the field is pinned SmallMargin below the top of the hint label, so it
        // sits back beside the hint.
        constraintSet.Connect(Resource.Id.feedback_edit_text, ConstraintSet.Top, Resource.Id.label, ConstraintSet.Top, SmallMargin);
        constraintSet.ApplyTo(FeedbackConstraintLayout);

        TransitionManager.BeginDelayedTransition(FeedbackConstraintLayout);
    }
}
