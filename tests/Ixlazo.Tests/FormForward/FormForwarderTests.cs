/*
 * Tests FormForwarder inside a FormForwardEnvironment, with forms resolved by screen id from the
 * container. The first test forwards to Detail once for each FormForwardType, checking ownership,
 * enabled and visible state while the form is open, and the two-way view data copy once the form
 * closes itself. The second test builds an Order group scope of three forms, leads back to its
 * start form, and closes the scope. The third checks the error for an unknown screen id.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ixlazo.DataCopy;
using Ixlazo.Unity;
using Ixlazo.Windows.Forms.FormForward;
using Microsoft.Practices.Unity;
using Xunit;

namespace Ixlazo.Tests.FormForward
{
    /// <summary>
    /// Classes in the same xUnit collection do not run in parallel, so these form tests do not
    /// overlap others marked Windows.
    /// </summary>
    [Collection("Windows")]
    public class FormForwarderTests
    {
        [Fact]
        public void ForwardInEachTypeCopiesViewDataToTheScreenAndBackWhenItCloses()
        {
            // The using statements dispose the form before the environment, so the loader is
            // restored only after the form is gone.
            using (new FormForwardEnvironment())
            using (OrderForm order = new OrderForm())
            {
                order.Show();
                MappingInfo mapping = new MappingInfo();
                // Mappings run from the source field to the target field: Customer feeds Name when
                // forwarding, and Name flows back into Customer on close.
                mapping.AddMapping("Customer", "Name");
                mapping.AddMapping("Answer", "Answer");
                List<ForwardFormClosedEventArgs> closed = new List<ForwardFormClosedEventArgs>();
                order.Forwarder.ForwardFormClosed += (sender, e) => closed.Add(e);
                string copiedName = null;
                order.Forwarder.ForwardFormLoading += (sender, e) =>
                {
                    DetailForm detail = (DetailForm)e.ForwardForm;
                    copiedName = detail.ViewData.Name;
                    // The change to Name is made on the forwarded form, so the values after close
                    // show the copy back; for example, a customer ending in ShowModeless comes
                    // back with ! added.
                    detail.ViewData.Name += "!";
                    detail.ViewData.Answer = "answer " + e.Context.ForwardType;
                    // BeginInvoke posts Close, so the form closes after Shown has finished,
                    // through the message loop that PumpUntil or a modal loop runs.
                    detail.Shown += delegate { detail.BeginInvoke(new MethodInvoker(detail.Close)); };
                };

                foreach (FormForwardType type in Enum.GetValues(typeof(FormForwardType)))
                {
                    closed.Clear();
                    order.ViewData.Customer = "Sato " + type;

                    Form forwarded = order.Forwarder.Forward("Detail", type, mapping);

                    Assert.IsType<DetailForm>(forwarded);
                    // An application-modal Forward returns only after the form has closed, so the
                    // open-state checks apply only to the other types.
                    if (type != FormForwardType.ShowApplicationModal)
                    {
                        Assert.Empty(closed);
                        // Only ShowAsChild and ShowWindowModal set the forwarding form as the
                        // owner.
                        Assert.Equal(type == FormForwardType.ShowAsChild || type == FormForwardType.ShowWindowModal, forwarded.Owner == order);
                        // Only ShowWindowModal disables the forwarding form while the forwarded
                        // form is open.
                        Assert.Equal(type != FormForwardType.ShowWindowModal, order.Enabled);
                        // Only ShowAndHide hides the forwarding form.
                        Assert.Equal(type != FormForwardType.ShowAndHide, order.Visible);
                    }
                    FormForwardEnvironment.PumpUntil(() => closed.Count > 0);

                    Assert.Equal("Sato " + type, copiedName);
                    Assert.Equal("Sato " + type + "!", order.ViewData.Customer);
                    Assert.Equal("answer " + type, order.ViewData.Answer);
                    Assert.Same(forwarded, closed[0].ForwardForm);
                    Assert.Equal(FormState.Closed, closed[0].CloseState);
                    Assert.Equal(CloseReason.UserClosing, closed[0].CloseReason);
                    Assert.Same(((DetailForm)forwarded).ViewData, closed[0].ViewData);
                    // Once the forwarded form has closed, the forwarding form is visible and
                    // enabled again for every type.
                    Assert.True(order.Visible && order.Enabled);
                }
            }
        }

        [Fact]
        public void FormsOfOneGroupShareAScopeThatClosesOrLeadsBackToItsStartForm()
        {
            using (new FormForwardEnvironment())
            using (OrderForm menu = new OrderForm())
            {
                menu.Show();
                // Setting the group before forwarding makes StepA start an Order scope without the
                // menu joining it.
                menu.Forwarder.ForwardGroup = "Order";
                IFormForwardGroupScopeManager scopes = FormForwardEnvironment.Container.Resolve<IFormForwardGroupScopeManager>();

                StepAForm a = (StepAForm)menu.Forwarder.Forward("StepA", FormForwardType.ShowModeless, null);
                StepBForm b = (StepBForm)a.Forwarder.Forward("StepB", FormForwardType.ShowModeless, null);
                // Detail carries no group attribute, yet it joins the scope because it is
                // forwarded from a form inside it.
                DetailForm c = (DetailForm)b.Forwarder.Forward("Detail", FormForwardType.ShowAsChild, null);
                FormForwardGroupScope scope = scopes.GetScope(a);

                Assert.Equal("Order", scope.ForwardGroup);
                Assert.Same(a, scope.StartForm);
                Assert.Equal(new Form[] { a, b, c }, scope.UsingForms);
                Assert.Null(scopes.GetScope(menu));
                // A ScreenKey pairs the group name with the screen id.
                Assert.Equal(new ScreenKey("Order", "StepB"), scope.GetScreenKey(b));

                // The start form is returned and shown while the other forms are hidden, and the
                // scope stays open.
                Assert.Same(a, c.Forwarder.BackToStartFormOnSameScopeWithHidingOtherForms());
                Assert.True(a.Visible);
                Assert.False(b.Visible || c.Visible);
                Assert.Same(scope, scopes.GetScope(c));

                // Closing the scope disposes every form in it and removes it from the manager.
                a.Forwarder.CloseScope();
                Assert.True(a.IsDisposed && b.IsDisposed && c.IsDisposed);
                Assert.Empty(scope.UsingForms);
                Assert.Null(scopes.GetScope(a));

                a = (StepAForm)menu.Forwarder.Forward("StepA", FormForwardType.ShowModeless, null);
                // ShowAndHide hides StepA, so going back below has to show it again.
                b = (StepBForm)a.Forwarder.Forward("StepB", FormForwardType.ShowAndHide, null);
                Assert.False(a.Visible);

                // Unlike CloseScope, this disposes only b: a stays open without a scope, so the
                // test closes it itself.
                Assert.Same(a, b.Forwarder.BackToStartFormWithCloseScope());
                Assert.True(b.IsDisposed);
                Assert.True(a.Visible);
                Assert.Null(scopes.GetScope(a));
                a.Close();
            }
        }

        [Fact]
        public void UnknownScreenIdFailsWithTheContainersInstantiationError()
        {
            using (new FormForwardEnvironment())
            using (OrderForm order = new OrderForm())
            {
                order.Show();

                // No screen is registered under Nothing, so resolving it fails.
                InvalidOperationException error = Assert.Throws<InvalidOperationException>(
                    () => order.Forwarder.Forward("Nothing", FormForwardType.ShowModeless, null));

                // The expected message uses the same resource and arguments: the requested type,
                // the id, the Application container type and the assembly's full name.
                Assert.Equal(Ixlazo.Properties.MessageResources.ErrorUnityInstantiationFailed.GetMessage(
                    typeof(Type), "Nothing", UnityContainerType.Application, typeof(OrderForm).Assembly.FullName), error.Message);
                Assert.IsType<ResolutionFailedException>(error.InnerException);
            }
        }
    }
}
