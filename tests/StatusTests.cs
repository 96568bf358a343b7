/*
 * Exercises the receiving side. SendAndReceive has A send document 1 to B and B fetch it; B's
 * manager then sends status messages back to A. Each test decodes the last status message that
 * reached A. Hand-made Vanbanden rows are tied to the received mail through intidvanbandenmail.
 */
using System.Collections.Generic;
using System.Linq;
using QLVB.Domain.Entities;
using QLVB.DTO.Truclienthongtinh;
using Xunit;

namespace QLVB.Truclienthong.Tests
{
    public class StatusTests
    {
        [Fact]
        public void SendStatusAsync_sends_each_status_to_the_sender_of_the_incoming_document()
        {
            using (var env = new TestEnvironment())
            {
                var mail = env.SendAndReceive();
                // Row 5 points at the received mail. Row 6 has no link, and the call for it is
                // expected to return false.
                env.B.Vanbandens.Add(new Vanbanden { intid = 5, intidvanbandenmail = mail.intid });
                env.B.Vanbandens.Add(new Vanbanden { intid = 6 });
                var statuses = new List<StatusVB> { new StatusVB { status = "03", strmota = "Đã phân công", strhoten = "Trần Thị Bình", phong = "Văn phòng" } };
                var manager = env.B.CreateManager();

                Assert.True(manager.SendStatusAsync(5, statuses).Result);
                Assert.False(manager.SendStatusAsync(6, statuses).Result);

                var status = TestEnvironment.Content(env.MessagesTo(env.A, "6.1.0.1").Last());
                Assert.Equal("03", TestEnvironment.Value(status, "StatusCode"));
                Assert.Equal("Trần Thị Bình", TestEnvironment.Value(status, "Staff"));
                Assert.Equal("12/SNV-VP", TestEnvironment.Value(status, "Code"));
                Assert.Equal(env.Org(env.A).EdxmlCode, TestEnvironment.Value(status, "OrganId"));
                // A already holds one such message after SendAndReceive, so a count of two means
                // row 5 added one and row 6 added none.
                Assert.Equal(2, env.MessagesTo(env.A, "6.1.0.1").Length);
            }
        }

        [Fact]
        public void ThuhoiVBAsync_sends_status_13_for_the_incoming_document()
        {
            using (var env = new TestEnvironment())
            {
                var mail = env.SendAndReceive();
                env.B.Vanbandens.Add(new Vanbanden { intid = 5, intidvanbandenmail = mail.intid });

                // Id 1 marks success; the status code sent is expected to be 13.
                Assert.Equal(1, env.B.CreateManager().ThuhoiVBAsync(5).Result.id);

                var status = TestEnvironment.Content(env.MessagesTo(env.A, "6.1.0.1").Last());
                Assert.Equal("13", TestEnvironment.Value(status, "StatusCode"));
            }
        }

        [Fact]
        public void GuiTraVBAsync_tells_the_sender_the_document_came_by_mistake()
        {
            using (var env = new TestEnvironment())
            {
                var mail = env.SendAndReceive();

                // Takes the mail's id rather than a Vanbanden id. Its message may arrive after the
                // task ends, so WaitFor polls for the second message.
                env.B.CreateManager().GuiTraVBAsync(mail.intid).Wait();

                TestEnvironment.WaitFor(() => env.MessagesTo(env.A, "6.1.0.1").Length == 2);
                var status = TestEnvironment.Content(env.MessagesTo(env.A, "6.1.0.1").Last());
                Assert.Equal("02", TestEnvironment.Value(status, "StatusCode"));
                Assert.Equal("Gửi nhầm văn bản", TestEnvironment.Value(status, "Description"));
                // Staff carries B's organization name rather than a person's name.
                Assert.Equal(env.Org(env.B).Name, TestEnvironment.Value(status, "Staff"));
            }
        }
    }
}
