/*
 * Describes one step of a route as a view model type, with an optional inner view model type and
 * an optional invocation origin.
 */
using System;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;

namespace FenvaRex.Mobile.Core.Services.LocalyticsServices.Routes
{
    public class Step
    {
        public Step(Type viewModelType)
        {
            ViewModelType = viewModelType;
        }

        public Step(Type viewModelType, InvocationOrigin invocationOrigin)
        {
            ViewModelType = viewModelType;
            InvocationOrigin = invocationOrigin;
        }

        public Step(Type viewModelType, Type innerViewModelType)
        {
            ViewModelType = viewModelType;
            InnerViewModelType = innerViewModelType;
        }

        public Step(Type viewModelType, Type innerViewModelType, InvocationOrigin invocationOrigin)
        {
            ViewModelType = viewModelType;
            InnerViewModelType = innerViewModelType;
            InvocationOrigin = invocationOrigin;
        }

        /// <summary>
        /// This is null when a constructor without an origin was used; the nullable type lets that
        /// case be told apart from every enum value.
        /// </summary>
        public InvocationOrigin? InvocationOrigin { get; }

        public Type ViewModelType { get; }

        /// <summary>
        /// This is null for steps built without an inner view model type.
        /// </summary>
        public Type InnerViewModelType { get; }
    }
}
